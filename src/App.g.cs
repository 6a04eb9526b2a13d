// What Silverlight's build generates from App.xaml.
namespace SilverlightApplication13
{
    public partial class App : System.Windows.Application
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightApplication13;component/App.xaml", System.UriKind.Relative));
        }
    }
}
