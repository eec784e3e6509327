/*
 * Declares a class with no fields, no behavior and only an empty parameterless constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Pelmevia.PinningButtonControl
{
    public class PinningButtonControlClass
    {
        public PinningButtonControlClass()
        {
        }
    }
}
