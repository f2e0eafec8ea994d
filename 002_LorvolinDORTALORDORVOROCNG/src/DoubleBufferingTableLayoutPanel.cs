/*
 * Lets a TableLayoutPanel switch double buffering on and back off at run time. Turning
 * DoubleBufferEnabled on first records the panel's own DoubleBuffer, UserPaint and
 * AllPaintingInWmPaint style bits and then sets all three. Turning it off writes the recorded bits
 * back, so styles the panel had before enabling are kept rather than cleared.
 */
using System.Windows;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    // TableLayoutPanel whose double buffering can be switched on and off.
    public class DoubleBufferingTableLayoutPanel : TableLayoutPanel
    {
        /// <summary>
        /// Set on the first enable and never cleared, so a disable that comes before any enable
        /// leaves every style as it is, because there are no recorded bits to restore yet.
        /// </summary>
        bool	isInitialized;

        bool	initialDoubleBuffer;
        bool	initialUserPaint;
        bool	initialAllPaintingInWmPaint;

        public DoubleBufferingTableLayoutPanel()
        {
            try
            {
                // ControlStyle Enabler
                isInitialized = false;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        // ControlStyle Enabler
        bool	_doubleBufferEnabled;

        public bool	DoubleBufferEnabled
        {
            get
            {
                return(_doubleBufferEnabled);
            }

            set
            {
                // Enabling twice would save the enabled styles as the originals.
                if(value && _doubleBufferEnabled)
                {
                    return;
                }
                _doubleBufferEnabled	= value;
                if(_doubleBufferEnabled)
                {
                    initialDoubleBuffer			= GetStyle(ControlStyles.DoubleBuffer);
                    initialUserPaint			= GetStyle(ControlStyles.UserPaint);
                    initialAllPaintingInWmPaint	= GetStyle(ControlStyles.AllPaintingInWmPaint);

                    isInitialized	= true;

                    SetStyle(
                        (ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer),
                        true);
                }
                else
                {
                    if(isInitialized)
                    {
                        SetStyle(
                            (ControlStyles.DoubleBuffer),
                            initialDoubleBuffer);
                        SetStyle(
                            (ControlStyles.UserPaint),
                            initialUserPaint);
                        SetStyle(
                            (ControlStyles.AllPaintingInWmPaint),
                            initialAllPaintingInWmPaint);
                    }
                }
                // Applies the changed style bits to the window; it also runs when nothing changed,
                // as on a disable before any enable.
                UpdateStyles();
            }
        }
    }
}
