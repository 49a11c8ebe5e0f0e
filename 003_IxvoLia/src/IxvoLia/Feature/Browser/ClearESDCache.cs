using System.IO;
using System.Windows;
using System.Windows.Controls;
using ESDImageProcessor;

namespace IxvoLia.Feature.Browser
{
    /// <summary>
    /// Tells the user that the content catalogue changed. When it closes, the downloaded
    /// thumbnail collections are deleted and ESDDownloadProcessor.clearCache is set, so the
    /// start-up check stores the thumbnail setting again and restarts the program.
    /// </summary>
    public class ClearESDCache : Window
    {
        public ClearESDCache()
        {
            Title = "Content updated";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            Button ok = new Button { Content = "OK", MinWidth = 75, IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            ok.Click += (sender, e) => DialogResult = true;
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = "The content catalogue has changed. The downloaded thumbnails will be cleared." });
            panel.Children.Add(ok);
            Content = panel;

            Closed += (sender, e) => ClearCache();
        }

        private static void ClearCache()
        {
            if (Directory.Exists(ESDImgProcessor.userFolder))
            {
                foreach (string file in Directory.GetFiles(ESDImgProcessor.userFolder, "*_thumb*.dat", SearchOption.AllDirectories))
                    File.Delete(file);
            }
            ESDImgProcessor.thumLibDict = null;
            ESDDownloadProcessor.clearCache = true;
        }
    }
}
