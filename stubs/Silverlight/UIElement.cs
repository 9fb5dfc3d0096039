// Stand-in for Silverlight's elements: System.Windows UIElement and FrameworkElement, .Controls, .Shapes, .Media,
// .Input, and one type each in .Ink and .Media.Animation for their using lines. Nothing is drawn.
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public class UIElement
    {
        internal double Left, Top;
        /// <summary>
        /// Typed as RotateTransform here, unlike Silverlight, whose RenderTransform takes any
        /// Transform.
        /// </summary>
        public RotateTransform RenderTransform { get; set; }
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown;
        public void OnMouseLeftButtonDown(MouseButtonEventArgs e) => MouseLeftButtonDown?.Invoke(this, e);
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Canvas : Panel
    {
        public static void SetLeft(UIElement element, double length) => element.Left = length;
        public static double GetLeft(UIElement element) => element.Left;
        public static void SetTop(UIElement element, double length) => element.Top = length;
        public static double GetTop(UIElement element) => element.Top;
    }

    public class Grid : Panel { }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;
        public void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        /// <summary>
        /// Typed as SolidColorBrush here, unlike Silverlight's Shape.Fill, which takes any Brush.
        /// </summary>
        public SolidColorBrush Fill { get; set; }
    }

    public class Rectangle : Shape { }

    public class Ellipse : Shape { }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
    }

    public static class Colors
    {
        /// <summary>
        /// Only three colours exist here, unlike Silverlight's Colors, which names more.
        /// </summary>
        public static readonly Color Red = new Color { A = 255, R = 255 }, Green = new Color { A = 255, G = 128 }, Blue = new Color { A = 255, B = 255 };
    }

    public class SolidColorBrush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class RotateTransform
    {
        public double Angle { get; set; }
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Ink
{
    public class Stroke { }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard { }
}
