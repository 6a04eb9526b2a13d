// What Silverlight's build generates from MainPage.xaml.
namespace SilverlightApplication13
{
    public partial class MainPage : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal Telerik.Windows.Controls.RadGridView RadGridView1;
        internal Telerik.Windows.Controls.RadChart RadChart1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightApplication13;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = (System.Windows.Controls.Grid)this.FindName("LayoutRoot");
            this.RadGridView1 = (Telerik.Windows.Controls.RadGridView)this.FindName("RadGridView1");
            this.RadChart1 = (Telerik.Windows.Controls.RadChart)this.FindName("RadChart1");
        }
    }
}
