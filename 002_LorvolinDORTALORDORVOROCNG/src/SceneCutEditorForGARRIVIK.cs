/*
 * Part of the SceneCutEditor form: it formats byte counts for display, switches the form's cursor
 * to a wait cursor from any thread, scales images into thumbnails, and defines the clip record and
 * the panel that shows each clip. Each VideoClip builds its own ThumbnailPanel and links it back
 * to itself. The panel's constructor looks up the open SceneCutEditor form by name and routes its
 * mouse and paint events to that form's handlers, so clips can only be built while that form is
 * open. Disposing the form calls ReleaseResources before the base disposal.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;



namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public partial class SceneCutEditor : ExForm
    {
        #region Variables.

        private delegate void Delegate_ToggleMouseCursorToWait();

        /// <summary>
        /// Divides fileSize by 1024 as long as the whole part of the next quotient stays above
        /// zero, at most four times, counting steps in i. For example, 2048 gives 2 with i at 1. A
        /// further step is not taken because (long)(2/1024) is 0. A zero or negative size never
        /// enters the loop and stays in bytes.
        /// </summary>
        private String FileSizeToString(
            long fileSize,
            int n,
            bool needUnit)
        {
            String sizestr = null;
            String text = null;

            int i = 0;
            double nsize = fileSize;

            while (i < 4 && ((long)(nsize / 1024) > 0))
            {
                nsize /= 1024;
                i++;
            }

            // Ten fraction digits are written and then cut rather than rounded, so n can keep at
            // most ten of them. For example, 1.96 with n at 1 becomes "1.9", not "2.0".
            sizestr = nsize.ToString("0.0000000000");
            // IndexOf looks for the culture's decimal separator, which ToString wrote.
            int s_index = sizestr.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.Ordinal);
            if (s_index >= 0)
            {
                // Plain byte counts keep no fraction and no separator. Larger units keep the
                // separator plus n digits.
                if (i == 0)
                    sizestr = sizestr.Substring(0, s_index);
                else
                    sizestr = sizestr.Substring(0, s_index + 1 + n);
            }

            if (needUnit)
            {
                // i never exceeds 4, so the default case is the TB unit.
                switch (i)
                {
                    case 0: text = "IDS_UNIT_BYTE"; break;
                    case 1: text = "IDS_UNIT_KB"; break;
                    case 2: text = "IDS_UNIT_MB"; break;
                    case 3: text = "IDS_UNIT_GB"; break;
                    default: text = "IDS_UNIT_TB"; break;
                }

                // The unit text is appended with no separator, so any spacing has to come from the
                // resource text itself.
                sizestr += ResTools.GetTextResource(text);
            }

            return sizestr;
        }

        #endregion

        /// <summary>
        /// Switch mouse cursor.
        /// </summary>
        private void ToggleMouseCursorToWait()
        {
            // The cursor is a UI property, so calls from worker threads are marshalled with
            // Invoke. Invoke blocks the caller until the toggle has run on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Delegate_ToggleMouseCursorToWait(ToggleMouseCursorToWait_sub));
            }
            else
            {
                ToggleMouseCursorToWait_sub();
            }
        }

        private void ToggleMouseCursorToWait_sub()
        {
            // savedCursor doubles as the toggle state: null means not busy. Calls must be paired; an
            // extra call restores the saved cursor and ends the busy state.
            if (savedCursor == null)
            {
                savedCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                this.Cursor = savedCursor;
                savedCursor = null;
            }
        }


        #region Multi-thread function.

        /// <summary>
        /// Stretches orgImage to exactly width by height without keeping its aspect ratio. Any
        /// exception from building the bitmap is swallowed and null is returned, so callers must
        /// check for null. Callers also own the returned bitmap.
        /// </summary>
        private Image CreateThumbnail(Image orgImage, int width, int height)
        {
            Bitmap bitmap = null;

            try
            {
                bitmap = new Bitmap(orgImage, width, height);
            }
            catch (Exception)
            {
            }

            return bitmap;
        }
        #endregion
        #region Common class.

        #region VideoClip.

        /// <summary>
        /// Describes one clip: its number and start time within the video and the scene, its
        /// length, its display and selection state, and its first and last frame images. Building a
        /// clip also builds its ThumbnailPanel, which needs the SceneCutEditor form to be open.
        /// </summary>
        public class VideoClip
        {
            #region Constants.

            /// <summary>
            /// GOOD has a positive value and every NG_ kind a negative one, so the sign alone
            /// separates them. None is zero.
            /// </summary>
            public enum IISType
            {
                None = 0,
                GOOD = 1,
                NG_Gyakou = -1,
                NG_Jimen = -2,
                NG_Pan = -3,
                NG_Pinboke = -4,
                NG_Tebure = -5,
                NG_Teishoudo = -6,
                NG_TilT = -7,
            };

            /// <summary>
            /// Like IISType, a positive value marks a kept clip and a negative value a removed one.
            /// </summary>
            public enum SelectType
            {
                NotSelected = 0,
                Saved = 1,
                Deleted = -1
            };

            /// <summary>
            /// Where a clip stands in a run of selected clips; the values of selectConnection.
            /// </summary>
            public static class SelectConnection
            {
                public const uint NotSelect = 0, Single = 1, Start = 2, End = 3, Center = 4;
            }

            #endregion

            public int         videoNo;
            public TimeSpan    startTime_Video;
            public int         sceneNo;
            public TimeSpan    startTime_Scene;
            public int         clipNo;
            public TimeSpan    duration;
            public bool        visible;
            public bool        focused;
            public IISType     iisType;
            public SelectType  selectType;
            /// <summary>
            /// Holds one of the SelectConnection constants, stored as a plain uint.
            /// </summary>
            public uint        selectConnection;

            public Image       firstFrameImage;
            public Image       lastFrameImage;
            public TimeSpan    lastFrameTime_Video;

            public ThumbnailPanel  thumbnailPanel;

            /// <summary>
            /// make instance.
            /// </summary>
            public VideoClip()
            {
                this.visible          = true;
                this.focused          = false;
                this.iisType          = IISType.None;
                this.selectType       = SelectType.NotSelected;
                this.selectConnection = 0;

                // The panel and the clip refer to each other. If the panel's constructor throws,
                // the exception leaves this constructor and no clip is produced.
                this.thumbnailPanel          = new ThumbnailPanel();
                this.thumbnailPanel.clip     = this;
                this.firstFrameImage         = null;
                this.lastFrameImage          = null;
            }
        }
        #endregion
        #region ThumbnailPanel.

        /// <summary>
        /// Double-buffering Panel.
        /// </summary>
        public class ThumbnailPanel : DoubleBufferingPanel
        {
            public VideoClip          clip;
            public bool               addedToLayoutPanel;
            public PictureBox         pictureBox;
            public PictureBox         iconPictureBox;

            /// <summary>
            /// Builds a 156 by 139 panel with a 144 by 114 picture box at (6,10). A 24 by 24 icon
            /// sits at (120,90) inside that box, so its far corner is at (144,114), the box's
            /// bottom-right corner.
            /// </summary>
            public ThumbnailPanel()
            {
                SceneCutEditor f_main = null;

                try
                {
                    ComponentResourceManager resources =
                        new System.ComponentModel.ComponentResourceManager(typeof(SceneCutEditor));

                    this.DoubleBufferEnabled = true;
                    this.pictureBox = new System.Windows.Forms.PictureBox();
                    this.iconPictureBox = new System.Windows.Forms.PictureBox();
                    this.Controls.Add(this.pictureBox);
                    this.Location = new System.Drawing.Point(0, 0);
                    this.Margin = new System.Windows.Forms.Padding(0);
                    this.Name = "";
                    this.Size = new System.Drawing.Size(156, 139);
                    this.TabIndex = 0;
                    this.pictureBox.BackColor = System.Drawing.Color.Black;
                    this.pictureBox.Location = new System.Drawing.Point(6, 10);
                    this.pictureBox.Margin = new System.Windows.Forms.Padding(0);
                    this.pictureBox.Name = "";
                    this.pictureBox.Size = new System.Drawing.Size(144, 114);
                    this.pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.pictureBox.TabIndex = 0;
                    this.pictureBox.TabStop = false;
                    // The icon is a child of the picture box, not of the panel, so its location is
                    // measured from the picture box.
                    this.pictureBox.Controls.Add(this.iconPictureBox);
                    this.iconPictureBox.BackColor = System.Drawing.Color.Transparent;
                    this.iconPictureBox.Location = new System.Drawing.Point(120, 90);
                    this.iconPictureBox.Margin = new System.Windows.Forms.Padding(0);
                    this.iconPictureBox.Name = "";
                    this.iconPictureBox.Size = new System.Drawing.Size(24, 24);
                    this.iconPictureBox.TabIndex = 0;
                    this.iconPictureBox.TabStop = false;

                    // Stays false until a caller places the panel in a layout panel and sets it.
                    this.addedToLayoutPanel = false;
                    
                    // The form is found by its Name among the open forms. If none matches or it is
                    // not a SceneCutEditor, f_main is null. The first handler hookup then throws,
                    // and the catch disposes this panel and rethrows.
                    f_main = Application.OpenForms["SceneCutEditor"] as SceneCutEditor;

                    // Add events.
                    this.Paint                        +=
                        new PaintEventHandler(f_main.thumbnailPanel_Paint);
                    this.MouseDown                    +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailPanel_MouseDown);
                    this.MouseMove                    +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailPanel_MouseMove);
                    this.MouseUp                      +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailPanel_MouseUp);
                    this.pictureBox.MouseDown         +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailPictureBox_MouseDown);
                    this.pictureBox.MouseMove         +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailPictureBox_MouseMove);
                    this.pictureBox.MouseUp           +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailPictureBox_MouseUp);
                    this.pictureBox.Paint             +=
                        new PaintEventHandler(f_main.thumbnailPictureBox_Paint);
                    this.iconPictureBox.MouseDown     +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailIconPictureBox_MouseDown);
                    this.iconPictureBox.MouseMove     +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailIconPictureBox_MouseMove);
                    this.iconPictureBox.MouseUp       +=
                        new System.Windows.Forms.MouseEventHandler(f_main.thumbnailIconPictureBox_MouseUp);
                    this.iconPictureBox.Paint         +=
                        new PaintEventHandler(f_main.thumbnailIconPictureBox_Paint);
                }
                catch (Exception)
                {
                    Dispose();
                    throw;
                }
            }
        }
        #endregion

        #region thread class.
        /// <summary>
        /// Bundles a scene number, a start and end time, and an image as one item.
        /// </summary>
        private class PlayTime
        {
            public int   sceneNo;
            public long  startTime;
            public long  endTime;
            public Image image;
        }
        #endregion

        #endregion

        #region Destructor.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal, ReleaseResources runs first, and the finally block ensures the
            // base form is still disposed if it throws. On the finalizer path, only the base is
            // called.
            if (disposing)
            {
                try
                {
                    ReleaseResources(true);
                }
                finally
                {

                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
