namespace ASP
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;

    /// <summary>
    ///querybuilderreport_ascx: the control compiled from ~/QueryBuilderReport.ascx (the report editor on editreport.aspx).
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class querybuilderreport_ascx : global::QueryBuilderReport
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public querybuilderreport_ascx()
        {
            this.AppRelativeVirtualPath = "~/QueryBuilderReport.ascx";
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private HiddenField @__BuildControldBobjName()
        {
            HiddenField @__ctrl;
            @__ctrl = new HiddenField();
            this.dBobjName = @__ctrl;
            @__ctrl.ID = "dBobjName";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ScriptManager @__BuildControlScriptManager1()
        {
            ScriptManager @__ctrl;
            @__ctrl = new ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.ID = "ScriptManager1";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private QueryBuilderControl @__BuildControlQueryBuilderControl1()
        {
            QueryBuilderControl @__ctrl;
            @__ctrl = new QueryBuilderControl();
            this.QueryBuilderControl1 = @__ctrl;
            @__ctrl.ID = "QueryBuilderControl1";
            @__ctrl.Language = "en";
            @__ctrl.MultipleQueriesPerSession = true;
            @__ctrl.QueryBuilder.QueryStructureTreeOptions.TreeVisible = true;
            @__ctrl.Init -= new EventHandler(this.QueryBuilderControl1_Init);
            @__ctrl.Init += new EventHandler(this.QueryBuilderControl1_Init);
            @__ctrl.SqlError -= new SqlErrorEventHandler(this.queryBuilder1_SqlError);
            @__ctrl.SqlError += new SqlErrorEventHandler(this.queryBuilder1_SqlError);
            @__ctrl.SQLUpdated -= new EventHandler(this.QueryBuilderControl1_OnSQLUpdated);
            @__ctrl.SQLUpdated += new EventHandler(this.QueryBuilderControl1_OnSQLUpdated);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private SubQueryNavigationBar @__BuildControlSubQueryNavigationBar1()
        {
            SubQueryNavigationBar @__ctrl;
            @__ctrl = new SubQueryNavigationBar();
            this.SubQueryNavigationBar1 = @__ctrl;
            @__ctrl.ID = "SubQueryNavigationBar1";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Canvas @__BuildControlCanvas1()
        {
            Canvas @__ctrl;
            @__ctrl = new Canvas();
            this.Canvas1 = @__ctrl;
            @__ctrl.ID = "Canvas1";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Grid @__BuildControlGrid1()
        {
            Grid @__ctrl;
            @__ctrl = new Grid();
            this.Grid1 = @__ctrl;
            @__ctrl.ID = "Grid1";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private StatusBar @__BuildControlstatbar()
        {
            StatusBar @__ctrl;
            @__ctrl = new StatusBar();
            this.statbar = @__ctrl;
            @__ctrl.ID = "statbar";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(UpdatePanelTriggerCollection @__ctrl)
        {
            AsyncPostBackTrigger @__ctrl1;
            @__ctrl1 = new AsyncPostBackTrigger();
            @__ctrl1.ControlID = "Save";
            @__ctrl1.EventName = "Click";
            @__ctrl.Add(@__ctrl1);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private UpdatePanel @__BuildControlUpdatePanel1()
        {
            UpdatePanel @__ctrl;
            @__ctrl = new UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            @__ctrl.ID = "UpdatePanel1";
            this.@__BuildControl__control2(@__ctrl.Triggers);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Button @__BuildControlSave()
        {
            Button @__ctrl;
            @__ctrl = new Button();
            this.Save = @__ctrl;
            @__ctrl.ID = "Save";
            @__ctrl.Text = "Save";
            @__ctrl.Click -= new EventHandler(this.SaveQuery);
            @__ctrl.Click += new EventHandler(this.SaveQuery);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Button @__BuildControlExecute()
        {
            Button @__ctrl;
            @__ctrl = new Button();
            this.Execute = @__ctrl;
            @__ctrl.ID = "Execute";
            @__ctrl.Text = "Execute";
            @__ctrl.Click -= new EventHandler(this.ExecuteQuery);
            @__ctrl.Click += new EventHandler(this.ExecuteQuery);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Button @__BuildControlSaveAs()
        {
            Button @__ctrl;
            @__ctrl = new Button();
            this.SaveAs = @__ctrl;
            @__ctrl.ID = "SaveAs";
            @__ctrl.Text = "Save As";
            @__ctrl.Click -= new EventHandler(this.SaveQueryAs);
            @__ctrl.Click += new EventHandler(this.SaveQueryAs);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private SqlEditor @__BuildControlSQLEditor1()
        {
            SqlEditor @__ctrl;
            @__ctrl = new SqlEditor();
            this.SQLEditor1 = @__ctrl;
            @__ctrl.ID = "SQLEditor1";
            @__ctrl.Width = new Unit(100, UnitType.Percentage);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ObjectTree @__BuildControlObjectTree1()
        {
            ObjectTree @__ctrl;
            @__ctrl = new ObjectTree();
            this.ObjectTree1 = @__ctrl;
            @__ctrl.ID = "ObjectTree1";
            @__ctrl.ItemsPerPage = 999;
            @__ctrl.GroupingType = 2;
            @__ctrl.PreloadedPagesCount = 900;
            @__ctrl.SortingType = 0;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(querybuilderreport_ascx @__ctrl)
        {
            IParserAccessor @__parser = ((IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.@__BuildControldBobjName());
            @__parser.AddParsedSubObject(this.@__BuildControlScriptManager1());
            @__parser.AddParsedSubObject(this.@__BuildControlQueryBuilderControl1());
            @__parser.AddParsedSubObject(this.@__BuildControlSubQueryNavigationBar1());
            @__parser.AddParsedSubObject(this.@__BuildControlCanvas1());
            @__parser.AddParsedSubObject(this.@__BuildControlGrid1());
            @__parser.AddParsedSubObject(this.@__BuildControlstatbar());
            @__parser.AddParsedSubObject(this.@__BuildControlUpdatePanel1());
            @__parser.AddParsedSubObject(this.@__BuildControlSave());
            @__parser.AddParsedSubObject(this.@__BuildControlExecute());
            @__parser.AddParsedSubObject(this.@__BuildControlSaveAs());
            @__parser.AddParsedSubObject(this.@__BuildControlSQLEditor1());
            @__parser.AddParsedSubObject(this.@__BuildControlObjectTree1());
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(HtmlTextWriter @__w, Control parameterContainer)
        {
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\n  <script src=\"js/jquery.browser.min.js\" type=\"text/javascript\"></script>\n<script type=\"text/javascript\">\n    ");
            @__w.Write(this.javascript);
            @__w.Write("\n\n</script>\n");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\n       \n   <div id=\"all\">\n\t<div class=\"header\">\n\t</div>\n\t<div id=\"content-container\">\n\t   \n\t\t<div id=\"qb-ui\" >\n\t\t\t\n\t\t\t<div id=\"center\" style=\"margin-left: 0px; padding-right: 200px;\">\n\t\t        ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\n                <div id=\"DropoffCanvas\" style=\"width: 100%;\">\n\t\t\t\t    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\n                </div>\n\t\t\t\t");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\n\t\t\t\t");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\n                ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\n\t\n\t\n            ");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\n            ");
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\n            ");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\n                \n\n               \n                ");
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("\n               \n\t\t\t</div>\n           \n             <div id=\"boom\" style=\"position: fixed; padding-top: 40px;top:0; right: 0;\">\n                ");
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\n             </div>\n\t\t</div>\n\n\t</div>\n\t\n\t\n</div>\n");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
    }
}
