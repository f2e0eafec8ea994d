/*
 * Drives the thumbnail strip and the in/out timeline bar of the scene cut editor. Mouse events on
 * a thumbnail's icon, picture box or panel are relayed upward, each step adding its Location,
 * until the flow panel's handlers draw a rubber-band rectangle in screen coordinates and focus
 * every run of clips it touches. Those runs give the in, out and seek times passed to
 * SetInOutTime. The seek, in and out buttons set a Down flag on MouseDown that lets their Move
 * handlers convert pixel positions to times, and MouseUp clears the flag and commits the time.
 * Conv_Virtual2Real and Conv_Real2Virtual map between bar pixels and times, scaled by
 * lastFrameTime and the bar width.
 */
#pragma warning disable 1587
/// <summary>サムネイル表示の制御処理が記述されているファイル。
/// <para>以下のイベントを処理する</para>
/// <para>サムネイル表示エリアのスクロールバーをクリックしたときのイベント thumbnailScrollBarAreaCenterPanel_MouseClick()</para>
/// <para>サムネイル表示エリアがリサイズしたときのイベント thumbnailScrollBarAreaCenterPanel_Resize()</para>
/// <para>サムネイルパネルを押したときのイベント thumbnailAreaCenterExFlowLayoutPanel_MouseDown(), thumbnailPanel_MouseDown(), thumbnailPictureBox_MouseDown(), thumbnailIconPictureBox_MouseDown()</para>
/// <para>サムネイルパネルでマウスを動かしたときのイベント thumbnailAreaCenterExFlowLayoutPanel_MouseMove(), thumbnailPanel_MouseMove(), thumbnailPictureBox_MouseMove(), thumbnailIconPictureBox_MouseMove()</para>
/// <para>サムネイルパネルからマウスを離したときのイベント thumbnailAreaCenterExFlowLayoutPanel_MouseUp(), thumbnailPanel_MouseUp(), thumbnailPictureBox_MouseUp(), thumbnailIconPictureBox_MouseUp()</para></summary>
#pragma warning restore 1587

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using LinkedClipNode = System.Collections.Generic.LinkedListNode<Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor.VideoClip>;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    /* ----------------------------------------------------------------------------
       サムネイル：イベント処理
       ---------------------------------------------------------------------------- */
    public partial class SceneCutEditor : ExForm
    {
        /* ------------------------------
           サムネイル：フォーカス枠の描画イベント
           ------------------------------ */
        private void thumbnailPanel_Paint(object sender, PaintEventArgs e)
        {
            // Paints on the panel itself, around and behind its picture box: a focus frame when
            // the clip is focused, and the delete fill when the clip is marked deleted.
            ThumbnailPanel panel = null;
            panel = sender as ThumbnailPanel;

            if (panel.clip.focused)
            {
                // フォーカス枠の描画

                Rectangle rc = panel.pictureBox.Bounds;
                // The frame is the picture box bounds grown by 2 pixels on each side, so it lies
                // on the panel outside the child; e.g. bounds (5,5,120,90) become (3,3,124,94).
                rc.X -= 2;
                rc.Y -= 2;
                rc.Width += 4;
                rc.Height += 4;

                e.Graphics.DrawRectangle(focusPen, rc);
            } // if

            // The delete fill spans the panel width and a fixed 135 pixels from the top. The
            // picture box and icon paint their own fill, because the panel's painting does not
            // show through its child controls.
            if (panel.clip.selectType == VideoClip.SelectType.Deleted)
            {
                // 全体を削除中（二重塗り）

                e.Graphics.FillRectangle(deleteDrawBrush,
                        0, 0,
                        panel.Width,
                        135);
            }
        }

        /// <summary>
        /// The picture box is a direct child of a ThumbnailPanel. Its Paint event runs after the
        /// image is drawn, so the delete fill lands on top of the thumbnail image.
        /// </summary>
        private void thumbnailPictureBox_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pictureBox = null;
            ThumbnailPanel panel = null;

            // 引数チェック

            pictureBox = sender as PictureBox;

            // The clip state is read from the parent panel, so this handler only works for picture
            // boxes placed directly inside a ThumbnailPanel.
            panel = pictureBox.Parent as ThumbnailPanel;

            // 個別制御処理

            if (panel.clip.selectType == VideoClip.SelectType.Deleted)
            {
                // 全体を削除中（二重塗り）

                Rectangle rc = pictureBox.ClientRectangle;

                e.Graphics.FillRectangle(deleteDrawBrush, rc);
            } // if
        } // thumbnailPictureBox_Paint

        /// <summary>
        /// The icon sits two levels down, inside the picture box that sits inside the
        /// ThumbnailPanel, so the owning panel is reached through Parent.Parent.
        /// </summary>
        private void thumbnailIconPictureBox_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pictureBox = null;
            ThumbnailPanel panel = null;

            // 引数チェック

            pictureBox = sender as PictureBox;

            panel = pictureBox.Parent.Parent as ThumbnailPanel;

            // 個別制御処理

            if (panel.clip.selectType == VideoClip.SelectType.Deleted)
            {
                // 全体を削除中（二重塗り）

                if (pictureBox.Image != null)
                {
                    // Only icons that currently show an image get the delete fill; an empty icon
                    // box is left unpainted.
                    Rectangle rc = pictureBox.ClientRectangle;

                    e.Graphics.FillRectangle(deleteDrawBrush, rc);
                } // if
            } // if
        } // thumbnailIconPictureBox_Paint

        /* ------------------------------
           サムネイル：スクロールバーエリアのクリック
           ------------------------------ */
        /// <summary>サムネイルスクロールバーに触れたときに処理される
        /// <para>シーンが存在しない場合は処理しない</para>
        /// <para>スクロールバーのつまみよりも左側に触れた場合は左スクロールし、右側に触れた場合は右スクロールする</para>
        /// <para>最後にスクロールバーのつまみ位置を調整する</para>
        /// </summary>
        /// <param name="sender">ソースの画面</param>
        /// <param name="e">パラメータ（マウス座標）</param>
        private void thumbnailScrollBarAreaCenterPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // With no scenes there is nothing to scroll. Otherwise a click whose x is left of the
            // lever's left edge scrolls with -2, and any other click, including one on the lever
            // itself, scrolls with +2. The lever is then moved to match the new scroll position.
            if (sceneList.Count <= 0)
            {
                return;
            } // if

            // つまみよりも左側か？

            if (e.X < thumbnailAreaScrollBarLeverButton.Location.X)
            {
                // 左スクロール

                this.thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(-2);
            }
            else
            {
                // 右スクロール

                this.thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(2);
            }

            // つまみの表示調整

            AdjustThumbnailScrollLever();
        }

        /// <summary>スクロールバー立て枠（画面下）UserControl リサイズイベント処理</summary>
        /// <param name="sender">ソースの画面</param>
        /// <param name="e">パラメータ</param>
        private void thumbnailScrollBarAreaCenterPanel_Resize(object sender, EventArgs e)
        {
            // The lever is only adjusted once the flow panel, the scroll bar panel and the lever
            // button all exist; a resize before that is ignored.
            if (thumbnailAreaCenterExFlowLayoutPanel != null &&
                thumbnailScrollBarAreaCenterPanel != null &&
                thumbnailAreaScrollBarLeverButton != null)
            {
                // スクロールバーのスクロールつまみをスクロールに合わせて表示する

                AdjustThumbnailScrollLever();
            }
        }

        /* ------------------------------
           サムネイル：サムネイル表示エリアのマウスダウンイベント
           ------------------------------ */
        /// <summary>サムネイルパネルにマウスカーソルがあるときに処理される(左クリック)
        /// <para>サムネイルパネルないで左クリックされた場合のみ処理する</para>
        /// <para>マウスダウンされたポイントを親コントロールからの絶対値として保持する</para>
        /// <para>長方形をつくりwinformに渡す（ドラッグの長方形表示をするため）</para>
        /// <para>サムネイルを選択状態にし、カーソルの位置に該当するサムネイルを示す時刻情報（シークカーソル、ＩＮ点、ＯＵＴ点）を取得する(SetSelectThumbnail())</para>
        /// </summary>
        /// <param name="sender">ソースの画面</param>
        /// <param name="e">パラメータ（マウス座標）</param>
        private void thumbnailAreaCenterExFlowLayoutPanel_MouseDown(object sender, MouseEventArgs e)
        {
            Control panel = null;

            // Only the left button starts a rubber-band selection; other buttons leave the drag
            // state untouched.
            if (e.Button != MouseButtons.Left)
            {
                return;
            } // if

            /* ----------
               ドラッグを示す長方形座標を設定する
               ---------- */
            panel = sender as Control;

            // This flag lets the MouseMove handler act and is cleared in MouseUp. Relayed events
            // from child controls arrive here with coordinates already converted to the flow
            // panel's client area.
            this.isMouseDownInThumbnailArea = true;

            // サムネイルパネルの絶対位置からマウスの絶対座標を求める

            this.mouseDownPointInThumbnailArea = panel.PointToScreen(new Point(e.X, e.Y));

            // The rubber band starts at zero size at the screen press point. A zero-size rectangle
            // still intersects any panel whose bounds strictly contain that point, so the
            // following SetSelectThumbnail selects the clip under the cursor.
            this.rubberRectangleInThumbnailArea = new Rectangle(
                mouseDownPointInThumbnailArea.X,
                mouseDownPointInThumbnailArea.Y,
                0, 0);

            /* ------------------------------
               範囲を選ぶ
               ------------------------------ */
            SetSelectThumbnail();
        }

        /// <summary>サムネイルパネルにマウスカーソルがあり、左クリック状態でマウス移動時のイベント</summary>
        /// <param name="sender">ソースの画面</param>
        /// <param name="e">パラメータ（マウス座標）</param>
        private void thumbnailAreaCenterExFlowLayoutPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves without a preceding left press in the area are hover moves and do nothing.
            if (this.isMouseDownInThumbnailArea == false)
            {
                return;
            } // if

            /* ----------
               ドラッグ矩形線の長方形座標を計算する
               ---------- */

            thumbnailAreaCenterExFlowLayoutPanel.Refresh();

            // 画面表示域から外へ出た場合、画面表示域に入るように丸める

            int x = e.X;
            int y = e.Y;

            // The panel Refresh above repaints over the previous reversible frame before a new one
            // is drawn. x is then kept so that x + VirtualDisplayRectangle.X stays in
            // 0..RealDisplayRectangle.Width-1; e.g. with VirtualDisplayRectangle.X = -300 and a
            // real width of 1000, e.X = 1400 becomes 1299 and e.X = 200 becomes 300.
            if (e.X + thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X < 0)
            {
                x = -thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X;
            }
            else if (e.X + thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X >= thumbnailAreaCenterExFlowLayoutPanel.RealDisplayRectangle.Width)
            {
                x =
                    thumbnailAreaCenterExFlowLayoutPanel.RealDisplayRectangle.Width -
                    thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X -
                    1;
            } // if

            // y is clamped to 0..VirtualDisplayRectangle.Height-1, so dragging above or below the
            // strip still yields a rectangle edge inside it.
            if (e.Y < 0)
            {
                y = 0;
            }
            else if (e.Y >= thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.Height)
            {
                y = thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.Height - 1;
            } // if

            // ドラッグ矩形線の描画

            Point ptLocation = thumbnailAreaCenterExFlowLayoutPanel.PointToScreen(new Point(x, y));

            // The size is the screen distance from the press point plus the
            // VirtualDisplayRectangle offsets. It is negative when dragging left or up;
            // SetSelectThumbnail normalizes that before hit testing.
            int dx = ptLocation.X - mouseDownPointInThumbnailArea.X + thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X;
            int dy = ptLocation.Y - mouseDownPointInThumbnailArea.Y + thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.Y;

            this.rubberRectangleInThumbnailArea = new Rectangle(
                mouseDownPointInThumbnailArea.X,
                mouseDownPointInThumbnailArea.Y,
                dx,
                dy);

            // DrawReversibleFrame draws straight onto the screen rather than into the control. The
            // Refresh at the start of the next move or at MouseUp paints over it.
            ControlPaint.DrawReversibleFrame(
                this.rubberRectangleInThumbnailArea,
                Color.LightBlue,
                FrameStyle.Dashed);

            /* ------------------------------
               範囲を選ぶ
               ------------------------------ */
            SetSelectThumbnail();
        }

        /// <summary>サムネイルパネルにマウスカーソルがあり、左クリック状態を解除するマウス移動時のイベント</summary>
        /// <param name="sender">ソースの画面</param>
        /// <param name="e">パラメータ（マウス座標）</param>
        private void thumbnailAreaCenterExFlowLayoutPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button ends the drag, matching MouseDown.
            if (e.Button != MouseButtons.Left)
            {
                return;
            } // if

            // After this, further MouseMove events are ignored until the next left press.
            this.isMouseDownInThumbnailArea = false; // マウスボタンを上げたフラグ

            // This repaint removes the last reversible rubber-band frame and shows the final focus
            // frames.
            thumbnailAreaCenterExFlowLayoutPanel.Refresh(); // 最終状態に描画

            /* ------------------------------
               ドラッグ矩形線の長方形座標をクリアする
               ------------------------------ */
            this.rubberRectangleInThumbnailArea = new Rectangle(0, 0, 0, 0);

            /* ------------------------------
               サムネイル選択中の場合（プレビュー中でないときに更新）
             　----------------------------- */
            this.inViewPictureBox.Visible = true;
            // Both preview boxes are shown again after a drag; the in and out button MouseUp
            // handlers each show only their own box.
            this.outViewPictureBox.Visible = true;

            // When not previewing, the selection found during the drag is committed. The seek
            // cursor jumps to the current in time, and in and out keep their values, each passed
            // with SFLAG_NEWSEEK only. SetSelectThumbnail passed every flag except SFLAG_NEWSEEK
            // and SFLAG_UPDATEFOCUS.
            if (this.isPreviewing == false)
            {
                TimeSpan outTime = this.CurTimeOut; // 既存値
                TimeSpan inTime = this.CurTimeIn; // 既存値
                TimeSpan seekTime = this.CurTimeIn; // 新規値

                SetInOutTime(seekTime, (uint)ActionFlag.SFLAG_NEWSEEK,
                        inTime, (uint)ActionFlag.SFLAG_NEWSEEK,
                        outTime, (uint)ActionFlag.SFLAG_NEWSEEK);
            } // if
        }

        /// <summary>ドラッグ矩形に重なるサムネイルを選択し、シーク位置・ＩＮ点・ＯＵＴ点を設定する</summary>
        private void SetSelectThumbnail()
        {
            LinkedClipNode videoClipNode = null;
            TimeSpan minInTime, maxOutTime;
            ThumbnailPanel panel = null;

            // Without Shift, all focus is cleared first, so the rectangle replaces the selection.
            // With Shift held, newly hit runs are added to the focus already shown.
            if (this.isShiftKeyDown == false)
            {
                ClearThumbnailFocus(); // CLIPレベルの選択状態を解除
            } // if

            /* ----------
               ドラッグ矩形の幅・高さを正の値にそろえる
               ---------- */
            Rectangle rcSelect = this.rubberRectangleInThumbnailArea;

            // A negative width means a leftward drag, and flipping it keeps the same span; e.g.
            // X=500, Width=-120 becomes X=380, Width=120, covering 380..500. Height is handled the
            // same way.
            if (rcSelect.Width < 0)
            {
                rcSelect.Width = -rcSelect.Width;
                rcSelect.X -= rcSelect.Width;
            } // if

            if (rcSelect.Height < 0)
            {
                rcSelect.Height = -rcSelect.Height;
                rcSelect.Y -= rcSelect.Height;
            } // if

            /* ----------
               ドラッグ矩形に重なるサムネイルを選択し、時刻の範囲を求める
               ---------- */
            minInTime = TimeSpan.MaxValue;
            maxOutTime = TimeSpan.MinValue;

            // Every clip in editList is tested in list order. The panel's client rectangle is
            // converted to screen coordinates so it can be compared with the screen-based rubber
            // band.
            videoClipNode = editList.First;

            while (videoClipNode != null)
            {
                panel = videoClipNode.Value.thumbnailPanel;

                Rectangle rcPanel = panel.RectangleToScreen(panel.ClientRectangle);

                if (rcPanel.IntersectsWith(rcSelect))
                {
                    TimeSpan inTime = new TimeSpan(0);
                    TimeSpan outTime = new TimeSpan(0);

                    // Each hit clip is widened to its run of neighbours with the same selection
                    // type, and all those clips are focused. The earliest in and latest out over
                    // all hit runs are kept; a hit clip inside an already counted run gives the
                    // same bounds again.
                    SetSelectThumbnail(videoClipNode, ref inTime, ref outTime);

                    if (inTime < minInTime)
                    {
                        minInTime = inTime;
                    } // if

                    if (outTime > maxOutTime)
                    {
                        maxOutTime = outTime;
                    } // if
                } // if

                videoClipNode = videoClipNode.Next;
            } // while

            // minInTime stays at MaxValue when no panel intersects the rectangle; in that case no
            // times change. The complemented flags pass every flag bit except SFLAG_NEWSEEK and
            // SFLAG_UPDATEFOCUS.
            if (minInTime != TimeSpan.MaxValue)
            {
                // サムネイルはクリックされた

                SetInOutTime(minInTime, ~(uint)(ActionFlag.SFLAG_NEWSEEK | ActionFlag.SFLAG_UPDATEFOCUS),
                        minInTime, ~(uint)(ActionFlag.SFLAG_NEWSEEK | ActionFlag.SFLAG_UPDATEFOCUS),
                        maxOutTime, ~(uint)(ActionFlag.SFLAG_NEWSEEK | ActionFlag.SFLAG_UPDATEFOCUS));
            } // if
        }

        /// <summary>指定したサムネイル（同じ選択種別で連続するサムネイル）にフォーカスを付け、ＩＮ点・ＯＵＴ点の時刻を求める</summary>
        private void SetSelectThumbnail(
                LinkedClipNode videoClipNode,
                ref TimeSpan inTime,
                ref TimeSpan outTime)
        {
            LinkedClipNode previous, next;
            VideoClip.SelectType selectType;
            ThumbnailPanel panel = null;
            VideoClip clip;

            previous = null;
            next = null;

            // A clip that is not selected is focused alone. A selected clip pulls in every
            // adjacent clip with the same selection type, found by walking backward to the run's
            // first node and then forward to its last.
            selectType = videoClipNode.Value.selectType;

            if (selectType == VideoClip.SelectType.NotSelected)
            {
                // 単独サムネイルの選択

                clip = videoClipNode.Value;

                // サムネイル選択

                clip.focused = true;

                panel = clip.thumbnailPanel;
                panel.Refresh();

                // For a lone clip, in is its start and the raw out is start plus duration. The
                // one-frame step back below is applied to both branches.
                inTime = clip.startTime_Video;

                outTime = inTime + clip.duration;
            } // if
            else
            {
                /* ------------------------------
                   対象サムネイルが始まるノードを探索
                   ------------------------------ */
                while (true)
                {
                    // The backward walk stops at the head of the list or at the first neighbour
                    // with a different selection type, leaving videoClipNode on the run's first
                    // clip.
                    previous = videoClipNode.Previous; // 次候補

                    if (previous == null)
                    {
                        // リストの先頭に達した

                        break;
                    } // if

                    if (previous.Value.selectType != selectType)
                    {
                        // 前サムネイルの選択対象にしているサムネイルと違う

                        break;
                    } // if

                    videoClipNode = previous; // 次に移る
                } // while[1]

                // The in time is the start of the run's first clip. The same node then starts the
                // forward walk, so it is focused too.
                inTime = videoClipNode.Value.startTime_Video;

                /* ------------------------------
                   対象サムネイル終端までループ
                   ------------------------------ */
                while (true)
                {
                    // Each clip of the run is focused and its panel repainted immediately, so the
                    // focus frames appear during the drag.
                    videoClipNode.Value.focused = true;
                    videoClipNode.Value.thumbnailPanel.Refresh();
                    next = videoClipNode.Next; // 次候補

                    if (next == null ||
                        next.Value.selectType != selectType)
                    {
                        // サムネイルの選択条件を判定不可・通過できない状態で終端点を抜ける
                        break;
                    } // if

                    videoClipNode = next; // 次に移る
                } // while[2]

                // clip ends as the run's last clip, so both the raw out time and the frame length
                // used below come from that clip and its scene.
                clip = videoClipNode.Value; // 同条件の連続サムネイルの終端点

                outTime = clip.startTime_Video + clip.duration;
            } // else

            // Out time is the start of the last frame, not the end of the clip. With a 30 fps
            // frame of about 333,333 ticks, a clip at 0 s lasting 1 s gives about 0.9667 s before
            // flooring.
            // Snaps the last-frame start to a frame boundary, so the out point lands on a real
            // frame.
            // valid timespan : startTime_Video .. endTime_Video - timeOfOneFrame ( equal forward in time )
            outTime = ReviseTimeToFrame(outTime - this.sceneList[clip.sceneNo].timeOfOneFrame);
        }

        /* ------------------------------
           サムネイル：マウスイベント
           ------------------------------ */
        /// <summary>マウスアクションが、thumbnailPanel_*() にも入力されたときに、バケツリレーする</summary>
        /// <param name="sender">ソースの画面</param>
        /// <param name="e">パラメータ（マウス座標）</param>
        private void thumbnailPanel_MouseDown(object sender, MouseEventArgs e)
        { // マウスアクションが、thumbnailPanel_*() にも入力に入ったときに
            // Converts a point in the thumbnail panel's client area to the flow panel's client
            // area by adding the panel's Location inside its parent; e.g. a panel at (130,0)
            // clicked at (10,20) gives (140,20). The flow panel's handler is then called with the
            // parent as sender.
            Control thumbnailPanel = null;

            thumbnailPanel = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailAreaCenterExFlowLayoutPanel_MouseDown 側でパネルから絶対位置に戻す

            Point location = thumbnailPanel.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            // The flow panel handler turns this client point into a screen point with
            // PointToScreen on the sender, so the sender must be the control that the coordinates
            // refer to.
            thumbnailAreaCenterExFlowLayoutPanel_MouseDown(thumbnailPanel.Parent, e2);
        }

        /// <summary>
        /// Same relay as MouseDown; button, click count and wheel delta pass through unchanged.
        /// </summary>
        private void thumbnailPanel_MouseMove(object sender, MouseEventArgs e)
        {
            Control thumbnailPanel = null;

            thumbnailPanel = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailAreaCenterExFlowLayoutPanel_MouseMove 側でパネルから絶対位置に戻す

            Point location = thumbnailPanel.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            thumbnailAreaCenterExFlowLayoutPanel_MouseMove(
                    thumbnailPanel.Parent,
                    e2);
        }

        /// <summary>
        /// Same relay for button release, so a drag ending over a thumbnail still reaches the flow
        /// panel's MouseUp.
        /// </summary>
        private void thumbnailPanel_MouseUp(object sender, MouseEventArgs e)
        {
            Control thumbnailPanel = null;

            thumbnailPanel = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailAreaCenterExFlowLayoutPanel_MouseUp 側でパネルから絶対位置に戻す

            Point location = thumbnailPanel.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            thumbnailAreaCenterExFlowLayoutPanel_MouseUp(
                    thumbnailPanel.Parent,
                    e2);
        }

        /// <summary>
        /// A press on the thumbnail image adds the picture box's Location to reach the panel's
        /// coordinates, then goes through the panel relay, which adds the panel's Location.
        /// </summary>
        private void thumbnailPictureBox_MouseDown(object sender, MouseEventArgs e)
        { // マウスアクションが、thumbnailPictureBox_*() にも入力に入ったときに…
            Control thumbnailPictureBox = null;

            thumbnailPictureBox = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailPanel_MouseDown 側でパネルから絶対位置に戻す

            Point location = thumbnailPictureBox.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            // Calling the panel handler with Parent as sender lets it read the panel's Location
            // for the second step.
            thumbnailPanel_MouseDown(thumbnailPictureBox.Parent, e2);
        }

        private void thumbnailPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            Control thumbnailPictureBox = null;

            thumbnailPictureBox = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailPanel_MouseMove 側でパネルから絶対位置に戻す

            Point location = thumbnailPictureBox.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            thumbnailPanel_MouseMove(thumbnailPictureBox.Parent, e2);
        }

        private void thumbnailPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            Control thumbnailPictureBox = null;

            thumbnailPictureBox = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailPanel_MouseUp 側でパネルから絶対位置に戻す

            Point location = thumbnailPictureBox.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            thumbnailPanel_MouseUp(thumbnailPictureBox.Parent, e2);
        }

        /// <summary>
        /// A press on an icon is relayed three steps: icon Location, then picture box Location,
        /// then panel Location, ending in the flow panel's client coordinates.
        /// </summary>
        private void thumbnailIconPictureBox_MouseDown(object sender, MouseEventArgs e)
        { // マウスアクションが、thumbnailIconPictureBox_*() にも入力に入ったときに…
            Control thumbnailIconPictureBox = null;

            thumbnailIconPictureBox = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailPictureBox_MouseDown 側でパネルから絶対位置に戻す

            Point location = thumbnailIconPictureBox.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            // The icon's parent is the picture box, so the next step is the picture box relay.
            thumbnailPictureBox_MouseDown(thumbnailIconPictureBox.Parent, e2);
        }

        private void thumbnailIconPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            Control thumbnailIconPictureBox = null;

            thumbnailIconPictureBox = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailPictureBox_MouseMove 側でパネルから絶対位置に戻す

            Point location = thumbnailIconPictureBox.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            thumbnailPictureBox_MouseMove(
                    thumbnailIconPictureBox.Parent,
                    e2);
        }

        private void thumbnailIconPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            Control thumbnailIconPictureBox = null;

            thumbnailIconPictureBox = sender as Control;

            // パネルの絶対x, y値をあわせて、thumbnailPictureBox_MouseUp 側でパネルから絶対位置に戻す

            Point location = thumbnailIconPictureBox.Location;

            MouseEventArgs e2 = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    location.X + e.X,
                    location.Y + e.Y,
                    e.Delta);

            thumbnailPictureBox_MouseUp(
                    thumbnailIconPictureBox.Parent,
                    e2);
        }

        /* ----------
           サムネイル（全体で）：フォーカスを落とす
           ---------- */
        private void ClearThumbnailFocus()
        {
            // Unfocuses every clip in editList and repaints each panel, so thumbnailPanel_Paint
            // stops drawing the focus frame.
            foreach (VideoClip clip in editList)
            {
                clip.focused = false;
                clip.thumbnailPanel.Refresh();
            } // foreach
        }

        /* ----------
           サムネイル：選択中サムネイルを移す背景画面変更
           ---------- */
        /// <summary>サムネイル領域を選択状態に合わせた背景画像にする
        /// <para>単独選択のときは指定範囲のサムネイルを非選択の背景にする</para>
        /// <para>領域選択のときは１点か、左端・中央・右端の背景にする</para>
        /// </summary>
        public void SetThumbnailSelected(
                LinkedClipNode videoClipNodeIn,
                LinkedClipNode videoClipNodeOut,
                VideoClip.SelectType selectType)
        {
            // For NotSelected, every node from In through Out inclusive gets the unselected
            // background. The loop stops after Out or at the end of the list, and it reads
            // Out.Next, so videoClipNodeOut must not be null.
            if (selectType == VideoClip.SelectType.NotSelected)
            {
                // 単独選択のとき

                while (videoClipNodeIn != null &&
                       videoClipNodeIn != videoClipNodeOut.Next)
                {
                    // Only BackgroundImage is changed here; focus and selectType of the clips are
                    // left as they are.
                    videoClipNodeIn.Value.thumbnailPanel.BackgroundImage =
                            thumbnailNotSelectImage;
                    videoClipNodeIn = videoClipNodeIn.Next;
                } // while
            } // if
            else
            {
                // 領域を選択のとき

                if (videoClipNodeIn == videoClipNodeOut)
                {
                    // 1要素
                    videoClipNodeIn.Value.thumbnailPanel.BackgroundImage =
                            thumbnailSelectOneImage;
                } // if
                else
                {
                    // 2要素以上

                    videoClipNodeIn.Value.thumbnailPanel.BackgroundImage =
                            thumbnailSelectLeftImage;

                    // With two or more nodes the first gets the left-end image, each node strictly
                    // between gets the center image, and Out gets the right-end image. E.g. three
                    // nodes give left, center, right.
                    videoClipNodeIn = videoClipNodeIn.Next;

                    while (videoClipNodeIn != null &&
                           videoClipNodeIn != videoClipNodeOut)
                    {
                        videoClipNodeIn.Value.thumbnailPanel.BackgroundImage =
                                thumbnailSelectCenterImage;
                        videoClipNodeIn = videoClipNodeIn.Next;
                    } // while

                    // The right-end image is set on Out even when the center loop stopped at the
                    // end of the list without meeting Out.
                    videoClipNodeOut.Value.thumbnailPanel.BackgroundImage =
                            thumbnailSelectRightImage;
                } // else
            } // else
        }

        /* ----------
           サムネイル：シーク位置をプレイリスト上の連続時刻に変換 (SearchTimeInPlayList)
           ---------- */
        private long SearchTimeInPlayList(List<PlayTime> playList, long time)
        {
            // Maps a timeline time to a position in the play list laid end to end. Each entry
            // contributes endTime - startTime, and entries are walked in list order.
            int i;
            long realTimeTotal = 0;

            for (i = 0; i < playList.Count; ++i)
            {
                // A time before this entry's start lies in the gap before it, or before the first
                // entry, and maps to the start of this entry in joined time. E.g. entries [0,10),
                // [20,30), [40,50): time 15 gives 10, and time 5 before a first entry at 20 would
                // give 0.
                if (time < playList[i].startTime)
                {
                    // 前クリップの終端と現クリップの開始の間にある
                    return realTimeTotal;
                } // if

                // Inside an entry the result is the length of all earlier entries plus the offset
                // into this one; with the entries above, time 25 gives 10 + 5 = 15.
                if (playList[i].startTime <= time &&
                    time < playList[i].endTime)
                {
                    // 真ん中に在る（発生する）。
                    return realTimeTotal + (time - playList[i].startTime);
                } // if

                // The end time is exclusive, so time == endTime falls through to the next entry.
                realTimeTotal += playList[i].endTime - playList[i].startTime;
            } // for

            // 範囲外の終端点

            realTimeTotal -= playList[playList.Count - 1].endTime - playList[playList.Count - 1].startTime;
            // A time at or past the last entry's end maps to the start of the last entry in joined
            // time, not to the total length. With the entries above, time 60 gives 30 - 10 = 20.
            return realTimeTotal;
        } // SearchTimeInPlayList

        /* ------------------------------
           サムネイル：シークボタンを移動
           ------------------------------ */
        private void seekButton_Move(object sender, EventArgs e)
        {
            ExButtonControl2 btnSender = null;

            // The seekButtonDown flag, set in seekButton_MouseDown and cleared in
            // seekButton_MouseUp, restricts this handler to user drags.
            if (seekButtonDown == false)
            { // マウスがdownされていなくてもイベントが発生した場合は抜ける。
                // ※画面移動時にMOVEEvendが発生するのでDownチェックする 2011/08/29
                return;
            } // if

            btnSender = sender as ExButtonControl2;

            // The seek time is taken from the button's horizontal center, Location2.X plus
            // halfSeekButtonWidth, converted through the pixel-to-time mapping.
            Point location = btnSender.Location2;

            TimeSpan seekTime =
                    Conv_Virtual2Real(location.X +
                            halfSeekButtonWidth);

            // Only the seek time is set, with SFLAG_FRAME, SFLAG_NOTCHANGE and SFLAG_SET; null and
            // 0 leave in and out untouched. The final commit in MouseUp passes every flag except
            // SFLAG_NOTCHANGE instead.
            SetInOutTime(seekTime, (uint)(ActionFlag.SFLAG_FRAME | ActionFlag.SFLAG_NOTCHANGE | ActionFlag.SFLAG_SET),
                    null, 0,
                    null, 0);

            // The bar and the seek button are repainted at once so the marker follows the drag.
            inOutSelectAreaCenterBarCenterPanel.Refresh();
            this.seekButton.Refresh();
        } // seekButton_Move()

        /* ------------------------------
           サムネイル：INボタンor OUTボタンを移動
           ------------------------------ */
        private void inButton_Move(object sender, EventArgs e)
        {
            InOutButton btnSender = null;

            // The handler runs while either the in or the out button is held; without a press,
            // Move events from programmatic repositioning are ignored.
            if (!inButtonDown && !outButtonDown)
            { // in, out を同時に開くことはない
                return;
            }

            btnSender = sender as InOutButton;

            Point pointSender = btnSender.Location;

            // The in time is taken from the button's left edge, not its center as for the seek
            // button. The out time starts at its current value.
            TimeSpan inTime = Conv_Virtual2Real(pointSender.X);

            // The button positions, not the times, decide whether in has passed out. Pushing the
            // out button to the in button's x and copying inTime keeps in at or before out.
            TimeSpan outTime = CurTimeOut;

            /* ------------------------------
               In点が、Out点より後ろに進んだ場合処理
               ------------------------------ */

            if (this.inButton.Location.X >  // 比較する点を間違えないように
                this.outButton.Location.X)
            {
                // Out点をInの位置まで移動する

                this.outButton.Location =
                    new Point(
                        this.inButton.Location.X,
                        this.outButton.Location.Y);

                // Both times go through SetInOutTime with SFLAG_NOTCHANGE during the drag;
                // inButton_MouseUp commits them without that flag.
                outTime = inTime;
            } // if

            /* ----------
               ＩＮ・ＯＵＴ点を変更する（シークカーソルは更新しない）
               ---------- */
            SetInOutTime(null, 0,
                    inTime, (uint)(ActionFlag.SFLAG_FRAME | ActionFlag.SFLAG_NOTCHANGE | ActionFlag.SFLAG_SET),
                    outTime, (uint)(ActionFlag.SFLAG_FRAME | ActionFlag.SFLAG_NOTCHANGE | ActionFlag.SFLAG_SET));

            this.inOutSelectAreaCenterBarCenterPanel.Refresh();
        } // inButton_Move()

        private void outButton_Move(object sender, EventArgs e)
        {
            InOutButton btnSender = null;

            // Mirror of inButton_Move. Here the out button leads, and the in button is pulled back
            // to it when the out button is dragged left past it.
            if (!inButtonDown && !outButtonDown)
            { // in, out を同時に開くことはない
                return;
            } // if

            btnSender = sender as InOutButton;

            Point pointSender = btnSender.Location;

            // The out time comes from the out button's left edge. The in time keeps its current
            // value unless the buttons cross.
            TimeSpan outTime = Conv_Virtual2Real(pointSender.X);

            TimeSpan inTime = CurTimeIn;

            /* ------------------------------
               In点が、Out点より後ろに進んだ場合処理
               ------------------------------ */
            if (this.inButton.Location.X >  // 比較する点を間違えないように
                this.outButton.Location.X)
            {
                // In点を、Outの位置まで移動する

                this.inButton.Location =
                    new Point(
                        this.outButton.Location.X,
                        this.inButton.Location.Y);

                // After the crossing, in and out are the same time, giving a selection that is a
                // single point.
                inTime = outTime;
            } // if

            /* ----------
               ＩＮ・ＯＵＴ点を変更する（シークカーソルは更新しない）
               ---------- */
            SetInOutTime(null, 0,
                    inTime, (uint)(ActionFlag.SFLAG_FRAME | ActionFlag.SFLAG_NOTCHANGE | ActionFlag.SFLAG_SET),
                    outTime, (uint)(ActionFlag.SFLAG_FRAME | ActionFlag.SFLAG_NOTCHANGE | ActionFlag.SFLAG_SET));

            this.inOutSelectAreaCenterBarCenterPanel.Refresh();
        } // outButton_Move

        /* ------------------------------
           サムネイル：ＩＮ点、またはＯＵＴ点の画像表示を変更
           ------------------------------ */
        /// <summary>ＩＮ点、またはＯＵＴ点の画像表示を変更する
        /// <para>ＩＮボタンならＩＮ点の時刻、ＯＵＴボタンならＯＵＴ点の時刻の画像を表示する</para>
        /// </summary>
        private void SetInOutImage(InOutButton button)
        {
            PictureBox viewPictureBox = null;
            TimeSpan time = new TimeSpan(0);

            // Any button type other than In is treated as the out button.
            if (button.inOutButtonType == InOutButton.InOutButtonType.In)
            {
                viewPictureBox = this.inViewPictureBox;
                time = CurTimeIn;
            } // if
            else
            {
                viewPictureBox = this.outViewPictureBox;
                time = CurTimeOut;
            } // else

            SetInOutImage(viewPictureBox, time);
        }

        /// <summary>指定時刻の画像を表示する
        /// <para>クリップの先頭・最終フレームは保持している画像を使い、それ以外はストリームから取得する</para>
        /// </summary>
        private unsafe void SetInOutImage(PictureBox viewPictureBox, TimeSpan time)
        {
            VideoClip clip = null;
            HBITMAP__* bitmap = null;
            Scene scene = null;
            uint thumbnailWidth;
            uint thumbnailHeight;
            int ret;

            clip = null;
            scene = null;

            // The wait cursor toggle is paired with the same call at the end of the method, around
            // the possibly slow frame fetch.
            ToggleMouseCursorToWait();

            // When no clip contains the time, the picture box keeps whatever image it had.
            var node = SearchClip(time);

            if (node != null)
            {
                clip = node.Value;
                scene = this.sceneList[clip.sceneNo];

                // Exact first-frame and last-frame times use the clip's cached images and skip the
                // stream decode.
                if (time == clip.startTime_Video)
                {
                    viewPictureBox.Image = clip.firstFrameImage;
                } // if
                else if (time == clip.lastFrameTime_Video)
                {
                    viewPictureBox.Image = clip.lastFrameImage;
                } // else if
                else
                {
                    // The frame is requested at the scene's own image size.
                    thumbnailWidth = (uint)scene.imageWidth;
                    thumbnailHeight = (uint)scene.imageHeight;
                    bitmap = null;

                    // サムネイルを取得する時刻を計算（ファイル単位に換算した時刻）

                    TimeSpan sceneTime = time - scene.startTime_Video;

                    // The stream reader takes time relative to the start of the scene's file, in
                    // 100 ns ticks. E.g. a scene starting at 10 s and a time of 12.5 s give
                    // 25,000,000 ticks.
                    long accessTime = sceneTime.Ticks;

                    // accessTime is passed by reference, so the value printed in the error message
                    // below is whatever the reader left in it.
                    ret = Module1.StreamInfoReaderGetFrame(scene.streamInfoReaderWrapper,
                                ref accessTime,
                                thumbnailWidth,
                                thumbnailHeight,
                                ref bitmap);

                    // A nonzero result or a null bitmap counts as failure. The error is shown with
                    // code SCE5519 and the picture box image is left unchanged.
                    if (ret != 0 || bitmap == null)
                    {
                        var msg = string.Format(
                            "SCE{0} time={1}",
                            "5519",
                            accessTime);

                        ResTools.ShowErrorMessage0(
                            this,
                            true,
                            "IDS_SCAPD_ERR_THB",
                            msg);
                    } // if
                    else
                    {
                        // Image.FromHbitmap copies the GDI bitmap into a GDI+ bitmap, so the
                        // native handle can be deleted right after.
                        viewPictureBox.Image = Image.FromHbitmap((IntPtr)bitmap);
                        Module1.DeleteObject(bitmap); // 開放処理が必要。
                    } // else
                } // else
            } // if

            ToggleMouseCursorToWait();
        } // SetInOutImage

        /* ------------------------------
           サムネイル：しおりをダウンしたとき
           ------------------------------ */
        private void seekButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Setting this flag lets seekButton_Move update the seek time while dragging.
            this.seekButtonDown = true;

            // Playback or preview is paused during the drag. seekButton_MouseUp seeks to the final
            // position and calls Play again.
            if (this.isPlaying ||
                this.isPreviewing)
            {
                Pause();
            } // if
        } // seekButton_MouseDown

        /* ------------------------------
           サムネイル：INボタンをダウンしたとき
           ------------------------------ */
        private void inButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Lets inButton_Move (and outButton_Move) act while the button is held; cleared in
            // inButton_MouseUp.
            this.inButtonDown = true;
        } // inButton_MouseDown

        /* ------------------------------
           サムネイル：OUTボタンをダウンしたとき
           ------------------------------ */
        private void outButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Lets the Move handlers act while the out button is held; cleared in
            // outButton_MouseUp.
            this.outButtonDown = true;
        } // outButton_MouseDown

        /* ------------------------------
           サムネイル：シークボタンをアップしたとき
           ------------------------------ */
        /// <summary>シークボタンをアップしたとき、シーク位置を確定し、再生中ならその位置から再生する</summary>
        private void seekButton_MouseUp(object sender, MouseEventArgs e)
        {
            ExButtonControl2 btnSender = null;

            btnSender = sender as ExButtonControl2;

            // The flag is cleared before the final SetInOutTime, so any Move event raised from
            // here on returns early in seekButton_Move.
            this.seekButtonDown = false;

            TimeSpan seekTime;
            TimeSpan centerTime;

            Point location = btnSender.Location2;

            // The final seek time uses the same center-of-button conversion as the drag.
            centerTime = Conv_Virtual2Real(
                    location.X + halfSeekButtonWidth);

            // The commit passes every flag except SFLAG_NOTCHANGE, while the drag passed
            // SFLAG_NOTCHANGE.
            SetInOutTime(centerTime, ~(uint)ActionFlag.SFLAG_NOTCHANGE, null, 0, null, 0);

            if (this.isPlaying ||
                this.isPreviewing)
            {  // プレビュー or 再生中
                // The seek time is read back from CurTimeSeek rather than reusing centerTime, so
                // the value stored by SetInOutTime is the one played from.
                TimeSpan time = CurTimeSeek;

                /* ----------
                   編集点で折られたタイムラインのしおりを付け戻し、連続時刻を作る
                   ---------- */
                long value = SearchTimeInPlayList(curPlayList, time.Ticks);

                // The timeline time is converted to a play-list position by SearchTimeInPlayList
                // before Seek, and playback resumes with Play whether the mouse down came from
                // playing or previewing.
                seekTime = new TimeSpan(value);

                Seek(seekTime);
                Play();
            } // if
        } // seekButton_MouseUp()

        private void inButton_MouseUp(object sender, MouseEventArgs e)
        {
            InOutButton btnSender = null;

            btnSender = sender as InOutButton;

            // Clearing the flag stops inButton_Move from reacting to later moves of the button.
            this.inButtonDown = false;

            inViewPictureBox.Visible = true;

            // Out keeps its current time, and the final in time is read from the button's left
            // edge. A crossing already handled in inButton_Move is reflected in both values.
            TimeSpan outTime = CurTimeOut;

            Point location = btnSender.Location;

            // The commit passes every flag except SFLAG_NOTCHANGE, ending the drag's
            // SFLAG_NOTCHANGE updates.
            var inTime = Conv_Virtual2Real(location.X);
            SetInOutTime(
                    null, 0,
                    inTime, ~(uint)ActionFlag.SFLAG_NOTCHANGE,
                    outTime, ~(uint)ActionFlag.SFLAG_NOTCHANGE);
        } // inButton_MouseUp

        private void outButton_MouseUp(object sender, MouseEventArgs e)
        {
            InOutButton btnSender = null;

            btnSender = sender as InOutButton;

            // Mirror of inButton_MouseUp: the flag is cleared, the out preview is shown, and the
            // out time is committed from the button's left edge.
            this.outButtonDown = false;

            outViewPictureBox.Visible = true;

            TimeSpan inTime = CurTimeIn;

            Point location = btnSender.Location;

            // In keeps its current time; both are committed with every flag except
            // SFLAG_NOTCHANGE.
            var outTime = Conv_Virtual2Real(location.X);

            SetInOutTime(
                    null, 0,
                    inTime, ~(uint)ActionFlag.SFLAG_NOTCHANGE,
                    outTime, ~(uint)ActionFlag.SFLAG_NOTCHANGE);
        } // outButton_MouseUp

        private TimeSpan Conv_Virtual2Real(int v)
        {
            TimeSpan ret;
            TimeSpan step1 = default(TimeSpan);

            // Pixel 0 maps to zero and pixel Width-1 maps to lastFrameTime. E.g. lastFrameTime 10
            // s (100,000,000 ticks) and width 1001 give 100,000 ticks per pixel, so v = 250 gives
            // 2.5 s before frame snapping.
            var calc = this.lastFrameTime.Ticks * v / (this.inOutSelectAreaCenterBarCenterPanel.Width - 1);
            step1 = new TimeSpan(calc);
            var temp = ReviseTimeToFrame(step1);

            // Frame snapping can move the time onto a neighbouring pixel. The result is kept only
            // if it maps back to v; otherwise the snapped times for v+1 and then v-1 are tried,
            // and the first that maps back to v is used. Failing both, the first snapped time is
            // returned.
            if (Conv_Real2Virtual(temp) == v)
            {
                ret = temp;
            } // if
            else if (Conv_Real2Virtual(
                ReviseTimeToFrame(new TimeSpan(this.lastFrameTime.Ticks * (v + 1) / (this.inOutSelectAreaCenterBarCenterPanel.Width - 1)))) == v)
            {
                // The same v+1 expression is evaluated again to produce the value that passed the
                // check.
                ret = ReviseTimeToFrame(new TimeSpan(this.lastFrameTime.Ticks * (v + 1) / (this.inOutSelectAreaCenterBarCenterPanel.Width - 1)));
            } // else if
            else if (Conv_Real2Virtual(
                    ReviseTimeToFrame(new TimeSpan(this.lastFrameTime.Ticks * (v - 1) / (this.inOutSelectAreaCenterBarCenterPanel.Width - 1)))) == v)
            {
                ret = ReviseTimeToFrame(new TimeSpan(this.lastFrameTime.Ticks * (v - 1) / (this.inOutSelectAreaCenterBarCenterPanel.Width - 1)));
            }
            else
            {
                // No candidate round-trips to v, so the first frame-snapped time is used as is.
                ret = temp;
            }

            return ret;
        }

        private int Conv_Real2Virtual(TimeSpan r)
        {
            int ret;

            // Inverse of Conv_Virtual2Real, truncated by integer division. E.g. 2.5 s with
            // lastFrameTime 10 s and width 1001 gives 1000 * 25,000,000 / 100,000,000 = 250. The
            // bar's Paint handler returns early when lastFrameTime is zero.
            long calc = (this.inOutSelectAreaCenterBarCenterPanel.Width - 1) * r.Ticks / this.lastFrameTime.Ticks;
            ret = (int)calc;

            return ret;
        }

        private void inOutSelectAreaCenterBarCenterPanel_MouseUp(object sender, MouseEventArgs e)
        {
            LinkedClipNode firstNode, lastNode;
            LinkedClipNode videoClipNode = null;
            VideoClip videoClip;

            firstNode = null;
            lastNode = null;

            /* ------------------------------
               プレビュー or 再生中なら
               ------------------------------ */
            if (this.isPlaying ||
                 this.isPreviewing)
            { // プレビュー or 再生中
              /* ----------
               　シーク時刻を更新
               ---------- */
                TimeSpan seekTime;

                // While playing or previewing, the click only moves the seek point. All flags
                // except SFLAG_NEWSEEK are passed, and the stored seek is converted to play-list
                // time and sought without changing in and out.
                TimeSpan time = Conv_Virtual2Real(e.X);

                SetInOutTime(time, ~(uint)ActionFlag.SFLAG_NEWSEEK, null, 0, null, 0);

                /* ----------
                   編集点で折られたタイムラインのしおりを付け戻し、連続時刻を作る
                   ---------- */
                var curTimeSeek = CurTimeSeek;

                // The stored CurTimeSeek, possibly adjusted by SetInOutTime, is what gets
                // converted by SearchTimeInPlayList.
                long value = SearchTimeInPlayList(curPlayList, curTimeSeek.Ticks);

                seekTime = new TimeSpan(value);

                Seek(seekTime);
            }
            else
            {
                TimeSpan time;

                // When stopped, the seek time is set directly through the property, and the clip
                // under it decides whether in and out move.
                CurTimeSeek = Conv_Virtual2Real(e.X);

                time = CurTimeSeek;

                /* ------------------------------
                   ｲﾍﾞﾝﾄ処理：サムネイルを探索する
                   ------------------------------ */
                videoClipNode = SearchClip(time);

                // A click outside every clip, or on an unselected clip, only moves the seek time.
                if (videoClipNode == null)
                {
                    return;
                }

                videoClip = videoClipNode.Value;

                if (videoClip.selectType == VideoClip.SelectType.NotSelected)
                {
                    return;
                } // if

                lastNode = null;
                firstNode = null;

                /* ----------
                   ＩＮ、ＯＵＴ点を移動する
                   ---------- */

                SearchLinkedThumbnail(
                        videoClipNode,
                        videoClip.selectType,
                        ref firstNode,
                        ref lastNode);

                // SearchLinkedThumbnail returns the first and last node of the run of clips with
                // this selection type. Without both, nothing else changes.
                if (firstNode == null ||
                    lastNode == null)
                {
                    return;
                } // if

                // In is the run's first start, and out is the last clip's last-frame time, the
                // same convention SetSelectThumbnail uses when it steps back one frame.
                CurTimeIn = firstNode.Value.startTime_Video;

                CurTimeOut = lastNode.Value.lastFrameTime_Video;

                // Focus is replaced rather than added to, and the strip scrolls so both ends of
                // the run are visible.
                ClearThumbnailFocus();
                SetFocusThumbnail(firstNode, lastNode);

                /* ------------------------------
                   ＩＮ、ＯＵＴ点が見えるようにスクロールする
                   ------------------------------ */
                ScrollToShowThumbnail(firstNode, lastNode);
            } // else
        } // inOutSelectAreaCenterBarCenterPanel_MouseUp()

        /* ------------------------------
           サムネイル：表示時刻軸化による描画位置にしおりを置く
           ------------------------------ */
        private void inOutSelectAreaCenterBarCenterPanel_Paint(
            object sender, PaintEventArgs e)
        {
            VideoClip videoClip = null;

            // With no scenes, no clips, or a zero lastFrameTime, nothing is drawn; a zero
            // lastFrameTime would divide by zero in Conv_Real2Virtual.
            if (this.sceneList.Count <= 0 ||
                this.editList.Count <= 0 ||
                this.lastFrameTime == TimeSpan.Zero)
            {
                return;
            }

            Panel backPanel = sender as Panel;

            bool firstLoop = true;
            // Clips are walked in editList order. Each clip with a selection type gets a filled
            // span from its start pixel, with a width of its converted duration, inset one pixel
            // at top and bottom.
            foreach (VideoClip _videoClip in this.editList)
            {
                videoClip = _videoClip;
                // 削除、なみだの領域

                if (videoClip.selectType != VideoClip.SelectType.NotSelected)
                {
                    // 表示中の現在オブジェクトの領域

                    Rectangle rc3 =
                        new Rectangle(
                           Conv_Real2Virtual(videoClip.startTime_Video),
                           1,
                           Conv_Real2Virtual(videoClip.duration),
                           this.inOutSelectAreaCenterBarCenterPanel.Height - 2);

                    e.Graphics.FillRectangle(
                            this.inOutSelectBrush,
                            rc3);
                } // if

                // The first clip gets no boundary line; each later clip gets a 2 pixel wide
                // separator at its start pixel.
                if (firstLoop)
                {
                    firstLoop = false;
                    continue;
                }

                {
                    // 始点部の境界の垂直線

                    int x = Conv_Real2Virtual(videoClip.startTime_Video);

                    Rectangle rc2 = new Rectangle(
                            x,
                            1,
                            2,
                            this.inOutSelectAreaCenterBarCenterPanel.Height - 2);

                    e.Graphics.FillRectangle(
                            this.inOutSeparateBrush,
                            rc2);
                }
            } // foreach

            /* ------------------------------
               しおりを置く
               ------------------------------ */
            if (this.isPreviewing == false)
            {
                // The in and out markers are 1 pixel lines of full bar height and are hidden
                // during preview.
                int width = inOutSelectAreaCenterBarCenterPanel.Width;
                int inPointX = Conv_Real2Virtual(this.CurTimeIn);

                // A marker at or beyond the right edge is clamped to the last column. E.g. width
                // 1001 keeps x = 1000, while a computed 1005 becomes 1000.
                if (width - inPointX < 1)
                {
                    inPointX = width - 1;
                } // if

                Rectangle rc =
                    new Rectangle(
                            inPointX,
                            0,
                            1,
                            this.inOutSelectAreaCenterBarCenterPanel.Height);

                e.Graphics.FillRectangle(this.inPointBrush, rc);

                // The out marker uses the same conversion and clamp as the in marker.
                int outPointX = Conv_Real2Virtual(this.CurTimeOut);

                if (width - outPointX < 1)
                {
                    outPointX = width - 1;
                } // if

                Rectangle rc2 =
                    new Rectangle(
                            outPointX,
                            0,
                            1,
                            this.inOutSelectAreaCenterBarCenterPanel.Height);

                e.Graphics.FillRectangle(this.outPointBrush, rc2);
            } // if
        } // inOutSelectAreaCenterBarCenterPanel_Paint

        /* ------------------------------
           サムネイル：サムネイル表示エリアの背景を描画
           ------------------------------ */
        /// <summary>サムネイル表示エリアの背景を描画する</summary>
        private void inOutSelectAreaCenterTableLayoutPanel_Paint(
            object sender, PaintEventArgs e)
        {
            // Nothing is drawn while inOutThumbnailViewWidth is zero.
            if (inOutThumbnailViewWidth != 0)
            {
                Point point2 = this.inOutSelectAreaCenterBarCenterPanel.Location;

                // A 4 pixel band along the bottom of the top bar panel, as wide as the center bar,
                // is filled first.
                Rectangle rc2 = new Rectangle(
                        point2.X,
                        this.inOutSelectAreaCenterBarTopPanel.Height - 4,
                        this.inOutSelectAreaCenterBarCenterPanel.Width,
                        4);

                e.Graphics.FillRectangle(
                        this.inOutUnviewAreaBarBrush,
                        rc2);

                // The view range rectangle is drawn after the band over the full panel height, so
                // it covers the band where the two overlap.
                Rectangle rc = new Rectangle(
                        inOutThumbnailViewX,
                        0,
                        inOutThumbnailViewWidth,
                        inOutSelectAreaCenterTableLayoutPanel.Height);

                e.Graphics.FillRectangle(
                        this.inOutThumbnailViewRangeBrush,
                        rc);
            } // if
        } // inOutSelectAreaCenterTableLayoutPanel_Paint

        /* ------------------------------
           サムネイルパレット：リサイズ時にシーク・ＩＮ・ＯＵＴ点の表示位置を合わせ直す
           ------------------------------ */
        private void inOutSelectAreaCenterTableLayoutPanel_Resize(object sender, EventArgs e)
        {
            // The pixel positions of the markers depend on the bar width. After a resize, the
            // current seek, in and out values are passed again with SFLAG_UPDATEPLACE, read from
            // the backing fields directly.
            if (this.sceneList != null &&
                sceneList.Count > 0)
            {
                this.SetInOutTime(_curTimeSeek, (uint)ActionFlag.SFLAG_UPDATEPLACE,
                    _curTimeIn, (uint)ActionFlag.SFLAG_UPDATEPLACE,
                    _curTimeOut, (uint)ActionFlag.SFLAG_UPDATEPLACE);
            } // if
        } // inOutSelectAreaCenterTableLayoutPanel_Resize

        /* ------------------------------
           サムネイル：サムネイルの標準エリア背景
           ------------------------------ */
        private void inViewPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = null;

            panel = sender as Panel;
            // The in and out preview panels share the same white frame drawing through
            // DrawViewPanelFrame.
            DrawViewPanelFrame(panel, e.Graphics, Pens.White);
        } // inViewPanel_Paint

        private void outViewPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = null;

            panel = sender as Panel;
            // Same frame as the in panel, so both preview areas match.
            DrawViewPanelFrame(panel, e.Graphics, Pens.White);
        } // outViewPanel_Paint
    }
}
