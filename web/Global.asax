<%@ Application Language="C#" ClassName="Ralvorix_global_asax" Inherits="ASP.global_asax" %>
<%-- The application class is ASP.global_asax in bin/Ralvorix.Web.dll. Mono compiles this file into a
     class that derives from it; it needs its own ClassName, because Mono's default name for it
     (ASP.global_asax) would be the class itself (CS0146). --%>
