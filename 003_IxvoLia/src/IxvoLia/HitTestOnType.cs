/*
 * Hit-tests the mouse event's position inside the given element, then walks up the visual tree
 * from the visual hit to the nearest element of type FindType, which may be the hit itself. Test
 * reports whether such an element exists; GetFindTypeElement returns it, or null.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace IxvoLia
{
    //the template to hit test for the given element with given type
    public static class HitTestOnType<FindType> where FindType : DependencyObject
    {
        public static bool Test(MouseButtonEventArgs mouseEventArgs, FrameworkElement mouseIn)
        {
            HitTestResult hitTestResult = VisualTreeHelper.HitTest(mouseIn, mouseEventArgs.GetPosition(mouseIn));
            if(hitTestResult == null) return false;
            DependencyObject parent = hitTestResult.VisualHit;
            // Stops at the first match, so the innermost FindType wins; GetParent returning null
            // at the tree root ends the walk.
            while(parent != null && !(parent is FindType))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent != null ;
        }

        public static DependencyObject GetFindTypeElement(MouseButtonEventArgs mouseEventArgs, FrameworkElement mouseIn)
        {
            HitTestResult hitTestResult = VisualTreeHelper.HitTest(mouseIn, mouseEventArgs.GetPosition(mouseIn));
            if (hitTestResult == null) return null;
            DependencyObject parent = hitTestResult.VisualHit;
            while (parent != null && !(parent is FindType))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            // Null when nothing was hit or no ancestor has the type.
            return parent;
        }

    }
}
