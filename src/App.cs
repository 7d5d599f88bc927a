using System.IO;
using System.Windows;

namespace FinvoiceXML
{
    /// <summary>
    /// App.xaml
    /// </summary>
    public partial class App : Application
    {
        public string mDeleteTmpFilePath;

        void App_Exit(object sender, ExitEventArgs e)
        {
            // Pitää poistaa väliaikaistiedosto ennen ohjelman sulkemisen, koska jos tehdään suora konversio,
            // Selain jää testiajossa avaamaan väliaikaistiedostoa, ja se jää lukittuun tilaan
            if (mDeleteTmpFilePath != null && File.Exists(mDeleteTmpFilePath))
            {
                // Deletion errors are swallowed so that a file still locked by the browser cannot
                // stop the application from exiting.
                try
                {
                    File.Delete(mDeleteTmpFilePath);
                }
                catch
                {
                }
            }
        }
    }
}
