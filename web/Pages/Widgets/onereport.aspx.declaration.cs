public partial class Controls_onereport
{
}
