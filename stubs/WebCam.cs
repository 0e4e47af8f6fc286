// Stand-in for the webcam driver that Stuf2WebcamCapture uses: a camera is a device, so this
// shows generated frames instead of a camera's, and has no device settings dialogs to open.
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Stuf
{
    public class WebCam
    {
        private const int Width = 320;
        private const int Height = 240;

        private Image _image;
        private DispatcherTimer _timer;
        private int _frame;

        public void InitializeWebCam(ref Image image)
        {
            _image = image;
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(100);
            _timer.Tick += delegate { showNextFrame(); };
        }

        /// <summary>
        /// A moving gradient, one frame a tick.
        /// </summary>
        private void showNextFrame()
        {
            byte[] pixels = new byte[Width * Height * 4];
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    int i = (y * Width + x) * 4;
                    pixels[i] = (byte)(x + _frame);
                    pixels[i + 1] = (byte)(y + _frame);
                    pixels[i + 2] = (byte)(x + y);
                }
            }
            _image.Source = BitmapSource.Create(Width, Height, 96, 96, PixelFormats.Bgr32, null, pixels, Width * 4);
            _frame++;
        }

        public void Start()
        {
            _frame = 0;
            showNextFrame();
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        public void Continue()
        {
            _timer.Start();
        }

        public void ResolutionSetting()
        {
        }

        public void AdvanceSetting()
        {
        }
    }
}
