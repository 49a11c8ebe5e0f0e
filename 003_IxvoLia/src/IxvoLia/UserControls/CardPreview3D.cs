using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace HCSShell.UserControls.Preview3D
{
    /// <summary>How a half-fold card opens: a tall card left to right, a wide card top to bottom.</summary>
    public enum CardType
    {
        HalffoldWide,
        HalffoldTall,
    }

    /// <summary>
    /// A card preview: closed it shows the front (Face1), open the inside pages Face2 and Face3
    /// joined as the card opens. Face4 is the back.
    /// </summary>
    public class CardPreview3D : UserControl
    {
        private readonly Image _view = new Image { Stretch = Stretch.Fill };
        private ImageSource _face1, _face2, _face3;

        public event EventHandler CardStateChanged;

        public CardType CardType { get; set; }
        public double FaceWidth { get; set; }
        public double FaceHeight { get; set; }
        public ImageSource Face1 { get { return _face1; } set { _face1 = value; Show(); } }
        public ImageSource Face2 { get { return _face2; } set { _face2 = value; Show(); } }
        public ImageSource Face3 { get { return _face3; } set { _face3 = value; Show(); } }
        public ImageSource Face4 { get; set; }
        public bool IsOpened { get; private set; }

        public CardPreview3D()
        {
            Content = _view;
        }

        public void OpenCard()
        {
            SetOpened(true);
        }

        public void CloseCard()
        {
            SetOpened(false);
        }

        /// <summary>
        /// Draws two faces into one image: side by side for a tall card, one above the other for
        /// a wide one. False when a face is missing.
        /// </summary>
        public bool CombineFace(CardType type, ImageSource face1, ImageSource face2, out ImageSource combined)
        {
            combined = null;
            if (face1 == null || face2 == null)
                return false;
            bool sideBySide = type == CardType.HalffoldTall;
            Rect second = sideBySide ? new Rect(face1.Width, 0, face2.Width, face2.Height) : new Rect(0, face1.Height, face2.Width, face2.Height);
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawImage(face1, new Rect(0, 0, face1.Width, face1.Height));
                dc.DrawImage(face2, second);
            }
            Rect bounds = Rect.Union(new Rect(0, 0, face1.Width, face1.Height), second);
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(bounds.Width), (int)Math.Ceiling(bounds.Height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            bitmap.Freeze();
            combined = bitmap;
            return true;
        }

        private void SetOpened(bool opened)
        {
            IsOpened = opened;
            Show();
            if (CardStateChanged != null)
                CardStateChanged(this, EventArgs.Empty);
        }

        private void Show()
        {
            ImageSource inside = null;
            bool open = IsOpened && CombineFace(CardType, _face2, _face3, out inside);
            _view.Source = open ? inside : _face1;
            if (FaceWidth > 0 && FaceHeight > 0)
            {
                _view.Width = open && CardType == CardType.HalffoldTall ? FaceWidth * 2 : FaceWidth;
                _view.Height = open && CardType == CardType.HalffoldWide ? FaceHeight * 2 : FaceHeight;
            }
        }
    }
}
