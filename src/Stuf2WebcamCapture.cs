/*
 * A window for previewing and capturing webcam frames. init creates the WebCam wrapper, binds it
 * to the live preview image and starts it. Each button calls that wrapper directly, so none of
 * them may be used before init. Capture copies the preview's current source into the capture
 * image, and save passes that image to a helper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Stuf
{
    /// <summary>
    /// Interaction logic for Stuf2WebcamCapture.xaml
    /// </summary>
    public partial class Stuf2WebcamCapture : Window
    {

        WebCam webcam;
        public Stuf2WebcamCapture()
        {
            InitializeComponent();

        }


        public void init()
        {
            webcam = new WebCam();
            webcam.InitializeWebCam(ref _imgVideo);
            webcam.Start();
        }
        

        private void bntStart_Click(object sender, RoutedEventArgs e)
        {
            webcam.Start();
        }

        private void bntStop_Click(object sender, RoutedEventArgs e)
        {
            webcam.Stop();
        }

        private void bntContinue_Click(object sender, RoutedEventArgs e)
        {
            webcam.Continue();
        }

        private void bntCapture_Click(object sender, RoutedEventArgs e)
        {
            // Copies the image source that the preview shows at this moment.
            _imgCapture.Source = _imgVideo.Source;
        }

        private void bntSaveImage_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws unless the capture image holds a BitmapSource.
            Helper.SaveImageCapture((BitmapSource)_imgCapture.Source);
        }

        private void bntResolution_Click(object sender, RoutedEventArgs e)
        {
            webcam.ResolutionSetting();
        }

        private void bntSetting_Click(object sender, RoutedEventArgs e)
        {
            webcam.AdvanceSetting();
        }
    }
}
