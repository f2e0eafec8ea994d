/*
 * Implements the edit actions of the scene cut editor form: splitting clips in the linked edit
 * list, marking an IN–OUT range as selected or unselected, bulk selection by IIS rating, and
 * saving the selected ranges. Each edit changes VideoClip.selectType on nodes of editList, and
 * then ReconstructEditList merges neighbours and counts the selected runs into numSelected. After
 * that, SetTotalPlayAndDeleteTime, AllocateThumbnail, a progress bar refresh and SetInOutTime
 * redraw the view. Saving builds a play list from the selection and checks its total length
 * against the minimum and maximum. It then either writes a .cont playlist file in YouTube mode or
 * fills a native _SCStrmInfo array that SaveDialog consumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
	public partial class SceneCutEditor
		: ExForm
	{
        /// <summary>
        /// Splits the clip at separateTime so the part from that time on becomes a new node right
        /// after it, and returns that new node. When separateTime equals the clip's start and
        /// iisType is given, it only re-tags the clip's IIS type. When separateTime lies outside
        /// the clip, nothing changes. In both of these cases the result is null, and callers treat
        /// null as "no split happened".
        /// </summary>
        private LinkedListNode<VideoClip> SeparateClip(LinkedListNode<VideoClip> curVideoClipNode, TimeSpan separateTime, Enum iisType)
        {
            LinkedListNode<VideoClip> newNode = null;
            VideoClip curClip = null;
            VideoClip newClip = null;

            // Paired with the call before the final return, which toggles the cursor back once the
            // split is done.
            ToggleMouseCursorToWait();

            newNode = null;
            curClip = curVideoClipNode.Value;
            // The bounds are strict, so a split only happens strictly inside the clip and both
            // halves keep a nonzero duration. For a clip starting at 10 s with a 6 s duration,
            // only times between 10 s and 16 s, exclusive, split it.
            if (separateTime > curClip.startTime_Video &&
                separateTime < curClip.startTime_Video + curClip.duration)
            {
                // VideoClip を分離
                TimeSpan diffTime;

                newClip = new VideoClip();

                // VideoClip
                newClip.videoNo = curClip.videoNo;
                newClip.startTime_Video = separateTime;
                diffTime = newClip.startTime_Video - curClip.startTime_Video;
                newClip.sceneNo = curClip.sceneNo;
                newClip.startTime_Scene = curClip.startTime_Scene + diffTime;
                newClip.clipNo = curClip.clipNo;
                // Worked example: clip start 10 s, duration 6 s, split at 14 s gives diffTime 4 s.
                // The new clip starts at 14 s with 2 s, its scene time is shifted by 4 s, and the
                // current clip keeps 4 s.
                newClip.duration = curClip.duration - diffTime;
                curClip.duration = diffTime;
                // The new clip has no first frame yet, and the current clip loses its last frame
                // to the new clip. SetThumbnailImage therefore rebuilds only these two missing
                // images and leaves the other cached images in place.
                newClip.firstFrameImage = null;
                newClip.lastFrameImage = curClip.lastFrameImage;
                newClip.lastFrameTime_Video = curClip.lastFrameTime_Video;
                curClip.lastFrameImage = null;
                newClip.visible = curClip.visible;
                // A null iisType means the new half inherits the rating of the clip it was cut
                // from.
                newClip.iisType = (iisType != null) ? (VideoClip.IISType)iisType : curClip.iisType;
                newClip.selectType = curClip.selectType;

                // サムネイル画像を再設定
                SetThumbnailImage(curClip);
                SetThumbnailImage(newClip);

                // 分離 VideoClip を追加
                newNode = new LinkedListNode<VideoClip>(newClip);
                if (newNode == null) {
                    // [IDS_ERR_OUT_OF_MEMORY "OUT_OF_MEMORY" 0 ]
                    ResTools.ShowErrorMessage0(this, true,
                        "IDS_ERR_OUT_OF_MEMORY", "SCE7583");
                    return null;
                }
                // The new node starts with the old clipNo. The loop below increments it and every
                // later clip by one, so the numbering stays consecutive.
                editList.AddAfter(curVideoClipNode, newNode);
                curVideoClipNode = curVideoClipNode.Next;

                // 残された VideoClip の番号を更新
                while (curVideoClipNode != null)
                {
                    ++curVideoClipNode.Value.clipNo;
                    curVideoClipNode = curVideoClipNode.Next;
                }
            }
            else if (separateTime == curClip.startTime_Video && iisType != null)
            {
                // A cut exactly at the clip's start creates no node, so only the rating and its
                // icon are updated.
                curClip.iisType = (VideoClip.IISType)iisType;
                SetThumbnailIisIcon(curClip);
            }

            ToggleMouseCursorToWait();

            return newNode;
        }

        /// <summary>
        /// The image list is chosen for the state after the flip: turning the flag from on to off
        /// shows selectButtonImageList, and turning it from off to on shows releaseButtonImageList.
        /// </summary>
        private void ToggleSelectButton()
        {
            if (isSelectButtonOn)
            {
                selectButton.ExButtonImageList = selectButtonImageList;
            }
            else 
            {
                selectButton.ExButtonImageList = releaseButtonImageList;
            }
            selectButton.Refresh();
            isSelectButtonOn = !isSelectButtonOn;
        }

        /// <summary>
        /// Clears the selection from IN to OUT and also the whole runs that the endpoints belong
        /// to. A run is the neighbours with the same selectType as the IN clip, walking backward,
        /// or as the OUT clip, walking forward. Example: if IN falls in the middle of a saved run,
        /// every clip of that run before IN is cleared too.
        /// </summary>
        private void UnselectFromInPointToOutPointIncludeNeighborVideoClip(
            LinkedListNode<VideoClip> videoClipNodeIn, LinkedListNode<VideoClip> videoClipNodeOut)
        {
            LinkedListNode<VideoClip> videoClipNode = null;
            LinkedListNode<VideoClip> videoClipNodeLimit = null;
            VideoClip.SelectType st;

            // IN点直前の連続区間を検索
            videoClipNode = videoClipNodeIn;
            videoClipNodeLimit = videoClipNodeOut;
            st = videoClipNodeIn.Value.selectType;
            // An unselected endpoint does not widen the range, since unselected neighbours need no
            // clearing.
            if (st != VideoClip.SelectType.NotSelected) {
                while (videoClipNode.Previous != null &&
                    videoClipNode.Previous.Value.selectType == st) {
                    videoClipNode = videoClipNode.Previous;
                }
            }

            // OUT点直後の連続区間を検索
            st = videoClipNodeOut.Value.selectType;
            if (st != VideoClip.SelectType.NotSelected) {
                while (videoClipNodeLimit.Next != null &&
                    videoClipNodeLimit.Next.Value.selectType == st) {
                    videoClipNodeLimit = videoClipNodeLimit.Next;
                }
            }

            // VideoClip に反映
            do
            {
                // The loop body runs at least once, so the IN clip is always cleared. The loop
                // stops at the node after the widened limit, or at the end of the list.
                videoClipNode.Value.selectType = VideoClip.SelectType.NotSelected;
                videoClipNode = videoClipNode.Next;
            }
            while (videoClipNode != null && videoClipNode != videoClipNodeLimit.Next);
        }

        private void SetSelect(LinkedListNode<VideoClip> videoClipNodeIn, LinkedListNode<VideoClip> videoClipNodeOut)
        {
            VideoClip clip;
            VideoClip addClip = null;

            clip = null;
            addClip = videoClipNodeIn.Value;
            clip = videoClipNodeOut.Value;
        }

        /// <summary>
        /// Returns true only when every clip from IN to OUT, inclusive, is unselected. Capturing
        /// such a range adds a new selected area and so raises numSelected. Any selected clip in
        /// the range means the new area joins an existing one.
        /// </summary>
        private bool IsIncreaseNumSelectedArea(
            LinkedListNode<VideoClip> videoClipNodeIn, LinkedListNode<VideoClip> videoClipNodeOut)
        {
            LinkedListNode<VideoClip> videoClipNode = null;

            // 取り込み範囲内に1断片でも選択済み断片が含まれているかどうか
            videoClipNode = videoClipNodeIn;
            while (videoClipNode != null &&
                   videoClipNode != videoClipNodeOut.Next)
            {
                if (videoClipNode.Value.selectType != VideoClip.SelectType.NotSelected)
                {
                    return false;
                }
                videoClipNode = videoClipNode.Next;
            }

            // 選択状態数が増加する
            return true;
        }

		// 選択ボタン ///////////////////////////////////////////////
		private void selectButton_Click(object sender, System.EventArgs e)
		{
			// Select button handler. When isSelectButtonOn is false, it captures CurTimeIn to
			// CurTimeOut as EditType. Otherwise it only clears that range. In both cases the
			// touched runs are cleared first, the list is rebuilt and the view is refreshed.
			LinkedListNode<VideoClip> videoClipNode = null;
			LinkedListNode<VideoClip> videoClipNodeIn = null;
			LinkedListNode<VideoClip> videoClipNodeOut = null;

            Scene scene = null;
            TimeSpan separateTime;
			TimeSpan newSepTime;
            TimeSpan newInTime;
            TimeSpan newOutTime;

			isEdited = true;
			isEditChanged = true;
			inViewPictureBox.Visible = true;
            outViewPictureBox.Visible = true;

            ClearThumbnailFocus();

			// IN点、OUT点を含む Scene ///////////////////////////////////
			separateTime = CurTimeOut;
            // SearchScene must find a scene here, because its timeOfOneFrame is read right away.
            scene = SearchScene(separateTime);
            // separateTime becomes the start of the frame after OUT, so the OUT frame itself stays
            // inside the captured area.
            newSepTime = CurTimeOut + scene.timeOfOneFrame;
            separateTime = ReviseTimeToFrame(newSepTime);

			// IN点、OUT点を含む VideoClip
			newOutTime = CurTimeOut;
			newInTime = CurTimeIn;
			SearchClips(newInTime, ref videoClipNodeIn, newOutTime, ref videoClipNodeOut);

			// A null OUT node means OUT was not matched to a clip, so the last clip closes the
			// range.
			if (videoClipNodeOut == null)
			{
				videoClipNodeOut = editList.Last;
			}

			// 取り込みボタン
			if (!isSelectButtonOn)
			{
				TimeSpan separateStartTime;
				TimeSpan separateLastTime;
				LinkedListNode<VideoClip> selectInNode;
				LinkedListNode<VideoClip> selectOutNode;

				// 取り込まれる領域の先頭 or 末尾だったら隣接断片を含める
				separateStartTime = CurTimeIn;
                // When IN sits exactly on a clip boundary, the check moves to the clip before it, and
                // when OUT is exactly a clip's last frame, to the clip after it, because an area
                // touching a neighbour may merge with it. This decides whether the limit of 30
                // areas applies.
                if (videoClipNodeIn.Value.startTime_Video == separateStartTime &&
					videoClipNodeIn.Previous != null)
				{
					selectInNode = videoClipNodeIn.Previous;
				}
				else 
				{
					selectInNode = videoClipNodeIn;
				}

				separateLastTime = CurTimeOut;
                if (videoClipNodeOut.Value.lastFrameTime_Video == separateLastTime &&
					videoClipNodeOut.Next != null)
				{
					selectOutNode = videoClipNodeOut.Next;
				}
				else 
				{
					selectOutNode = videoClipNodeOut;
				}

				// 全選択状態数を超えないかチェック
				if (IsIncreaseNumSelectedArea(selectInNode, selectOutNode))
				{
					// numSelected is the run count returned by ReconstructEditList. The limit of
					// 30 is checked only when the capture would open a new run, so extending or
					// joining an existing run stays allowed.
					if (numSelected >= 30)
					{
						// [IDS_EDT_ERR_TOO_MUCH_SELECT_AREA "segments selected are too many - max=%d" 7 "MAXの%d区画しか取り込めません"]
						ResTools.ShowErrorMessage1(this, false, 
							"IDS_EDT_ERR_TOO_MUCH_SELECT_AREA", "SCE7798", 30);
						return;
					}
				}
			}

			// 選択・未選択状態の確定
			UnselectFromInPointToOutPointIncludeNeighborVideoClip(videoClipNodeIn, videoClipNodeOut);

			// 選択領域を設定
			if (!isSelectButtonOn)
			{
				TimeSpan separateStartTime;
				TimeSpan separateLastTime;

				separateStartTime = CurTimeIn;
                // When IN falls inside a clip, that clip is split at IN, and the returned node
                // becomes the first clip of the area.
                if (videoClipNodeIn.Value.startTime_Video != separateStartTime)
				{
					// 取り込む先頭のVideoClipを分離（新Videoclip取得）
					separateStartTime = CurTimeIn;
					videoClipNodeIn = SeparateClip(separateStartTime, null);
				}

				separateLastTime = CurTimeOut;
				// The OUT clip is looked up again because the split at IN may have inserted a
				// node.
				videoClipNodeOut = SearchClip(separateLastTime);
				if (videoClipNodeOut == null)
				{
					videoClipNodeOut = editList.Last;
				}
                // The area must end exactly at separateTime, the end of the OUT frame. Otherwise
                // the OUT clip is split there.
                if (videoClipNodeOut.Value.startTime_Video + videoClipNodeOut.Value.duration != separateTime)
				{
					// 取り込む末尾のVideoClipを分離
					videoClipNodeOut = SeparateClip(separateTime, null);
					if (videoClipNodeOut != null)
					{
						// The returned node starts at separateTime, so the clip before it is the
						// last one inside the area.
						videoClipNodeOut = videoClipNodeOut.Previous;
					}
					else
					{
						videoClipNodeOut = editList.Last;
					}
				}

				// SelectTypeを設定
				videoClipNode = videoClipNodeIn;
                // Stamps the current EditType on every clip from IN to OUT, inclusive.
                while (videoClipNode != null && videoClipNode != videoClipNodeOut.Next)
				{
					videoClipNode.Value.selectType = EditType;
					videoClipNode = videoClipNode.Next;
				}
			}

			// editListの再構築
			numSelected = ReconstructEditList();

			// 消去再生時間表示を更新
			SetTotalPlayAndDeleteTime();

			// サムネイル貼り付け
			AllocateThumbnail();

            // プログレスバーを再描画
            inOutSelectAreaCenterBarCenterPanel.Refresh();

            // タイムスライダをリセット
			newInTime   = CurTimeIn;
			newOutTime  = CurTimeOut;
            // IN and OUT are re-applied so the sliders and the select button state follow the
            // rebuilt list.
            SetInOutTime(null, Uif._RemoconInput.RemoconInput_Nul, newInTime, (uint)ActionFlag.SFLAG_UPDATESELECTBUTTONSTATUS, newOutTime, (uint)ActionFlag.SFLAG_UPDATESELECTBUTTONSTATUS);
		}

        /// <summary>
        ///     OK全選択ボタンを押したとき IDS_EDT_SELECT_ALL_OK 、
        ///     NG全選択ボタンを押したとき IDS_EDT_SELECT_ALL_NG 呼ばれる
        /// </summary>
        /// <param name="isOK"></param>
        private void SelectALLOkNg(bool isOK)
        {
            // When an edit already exists, all earlier selections are discarded only if the user
            // answers Yes.
            if (isEdited)
            {
                // 変更していいですか？
                DialogResult result;
                result = ResTools.ShowYesNoMessage(this, ResTools.GetTextResource("IDS_EDT_CLEAR_EDIT_INFO"));
                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            // Clearing everything and rebuilding first merges neighbours that now share scene,
            // rating and the unselected state. The pass below then works on the merged clips.
            foreach (VideoClip clip2 in editList)
            {
                clip2.selectType = VideoClip.SelectType.NotSelected;
            }

            // editListの再構築
            ReconstructEditList();

            // Saved mode: OK-all saves only GOOD clips, and NG-all also saves clips with rating
            // None. Example: ratings GOOD, None and a negative rating give saved, unselected,
            // unselected for OK-all, and saved, saved, unselected for NG-all.
            if (EditType == VideoClip.SelectType.Saved)
            {
                foreach (VideoClip clip2 in editList)
                {
                    // IISがプラス(OK)なら、
                    // またはNG全選択でIISが通常ならば、保存する
                    if ((clip2.iisType == VideoClip.IISType.GOOD)
                       || (!isOK && clip2.iisType == VideoClip.IISType.None))
                    {
                        clip2.selectType = VideoClip.SelectType.Saved;
                    }
                }
            }
            else
            {
                // Deleted mode marks exactly the clips that the Saved branch would leave unmarked.
                // Those are the clips to delete.
                foreach (VideoClip clip2 in editList)
                {
                    // IISがプラス(OK)でなく、
                    // NG全選択でIISが通常でもなければ、削除する
                    if (!((clip2.iisType == VideoClip.IISType.GOOD)
                        || (!isOK && clip2.iisType == VideoClip.IISType.None)))
                    {
                        clip2.selectType = VideoClip.SelectType.Deleted;
                    }
                }
            }

            // editListの再構築
            numSelected = ReconstructEditList();

            // 選択再生時間/消去再生時間表示を更新
            SetTotalPlayAndDeleteTime();

            // サムネイル貼り付け
            AllocateThumbnail();

            // プログレスバーを再描画
            inOutSelectAreaCenterBarCenterPanel.Refresh();

            // タイムスライダをリセット
            TimeSpan newOutTime = CurTimeOut;
            TimeSpan newInTime = CurTimeIn;
            SetInOutTime(null, Uif._RemoconInput.RemoconInput_Nul, newInTime, (uint)ActionFlag.SFLAG_UPDATESELECTBUTTONSTATUS, newOutTime, (uint)ActionFlag.SFLAG_UPDATESELECTBUTTONSTATUS);

			// サムネイル状態が変更された
            isEdited = true;
            isEditChanged = true;
        }

        /// <summary>
        ///  OK全選択ボタンを押したとき
        /// </summary>
		private void selectGoodButton_Click(object sender, System.EventArgs e)
		{
            SelectALLOkNg(true);
		}

        /// <summary>
        ///     NG全選択ボタンを押したとき
        /// </summary>
		private void unselectBadButton_Click(object sender, System.EventArgs e)
		{
            SelectALLOkNg(false);
 		}

        // 保存ボタン ////////////////////////////////////////////////
        private int GetMinimumSaveTime()
        {
            // Two seconds is used when the registry value is absent or cannot be read.
            int minSaveTime = 2;

            // レジストリから最小保存時間を読む
            RegistryUtil regUtil = new RegistryUtil(Registry.LocalMachine);
            UInt32 uvalue = 0;
            // The value is read from the SceneCutEditor key under HKEY_LOCAL_MACHINE. It replaces
            // the default only when GetUInt32 reports success.
            if (regUtil.GetUInt32("SceneCutEditor",
                                  "MinimumSaveTimeInSec",
                                  ref uvalue))
            {
                minSaveTime = (int)uvalue;
            }
            return minSaveTime;
        }

		/// <summary>
		/// Save handler. It stops playback, runs the checks on the selection, the save count and
		/// the lengths, and builds the play list. The selection then goes either to a YouTube .cont
		/// file or into a native stream list for SaveDialog.
		/// </summary>
		private unsafe void saveButton_Click(object sender, System.EventArgs e)
		{
			// コンティニュアスクリエータでの保存ボタンが押されたとき
			List<PlayTime> playList;
			int i;
            int curSceneNo;
			_SCStrmInfo *contStrmList;
			SaveDialog dlg;
            String	warningCancelTitle = "";
            int minSaveTime;
            long totalDuration;

            // 再生中だったら停止
            if (isPlaying || isPreviewing)
            {
                // The timer is stopped before Pause so that no further tick runs while the play or
                // preview settings are switched back.
                playTimer.Stop();
                Pause();
                if (isPlaying)
                {
                ToggleSettingsForPlay();
                }
                if (isPreviewing)
                {
                ToggleSettingsForPreview();
                }

                if (EditFrameUnit > 1)
                {
                    // GH1のとき GOPの残数があるときはSEEKさせて読み込みをキャンセルさせる
                    CurTimeSeek = _curTimeSeek;
                    TimeSpan t = CurTimeSeek;
                    Seek(t);
                    Pause();
                }
            }

            // "選択区画数" がゼロのとき = 保存指定されていない
            if (numSelected <= 0)
            {
                // numSelected counts selected runs, so zero means nothing is marked in the current
                // EditType.
                string key;
				if (EditType == VideoClip.SelectType.Saved)
				{
					// [IDS_EDT_ERR_NO_SAVE_AREA "と　り　こ　む　区　画　が　あ　り　ま　せ　ん" 4 "No segment for capturing"]
					key = "IDS_EDT_ERR_NO_SAVE_AREA";
				}
				else 
				{
					// [IDS_EDT_ERR_NO_DELETE_AREA "け　す　区　画　が　あ　り　ま　せ　ん" 4 "No segment for erasing"]
					key = "IDS_EDT_ERR_NO_DELETE_AREA";
				}
                ResTools.ShowErrorMessage0(this, false, key, "SCE8122");
                return;
            }

            // 現在ポイントがIn点またはOut点からずれていないか
            if (!isSelectButtonOn)
            {
                // 「取り込みボタン」に No ならば返る
				if (EditType == VideoClip.SelectType.Saved)
				{
					// [IDS_EDT_WARN_CUR_SAVEAREA_NOT_SELECTED "現在位置バーが選択領域内を示しています。\n続けますか？" 1 "Current point is within pick up range. Do you want to continue?"]
					warningCancelTitle = ResTools.GetTextResource("IDS_EDT_WARN_CUR_SAVEAREA_NOT_SELECTED");
				}
				else 
				{
					// [IDS_EDT_WARN_CUR_DELAREA_NOT_SELECTED "現在位置バーが削除領域内を示しています。\n続けますか？" 1 "Current point is within erase area. Do you want to continue?"]
					warningCancelTitle = ResTools.GetTextResource("IDS_EDT_WARN_CUR_DELAREA_NOT_SELECTED");
				}

                DialogResult result;
                // This confirmation is asked whenever the select button is off. Only Yes
                // continues.
                result = ResTools.ShowYesNoMessage(this, warningCancelTitle);
                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            // 保存回数 チェック
            if (NumMaxCreateFile >= 0 && numCreateFile >= NumMaxCreateFile)
            {
                // eg. [IDS_EDT_ERR_TOO_MANY_CREATE_FILES "お手数をおかけしますが保存数の制限を超えましたので、一度終了して、再起動して下さい。" 2 ]
                ResTools.ShowErrorMessage0(this, false, "IDS_EDT_ERR_TOO_MANY_CREATE_FILES", "SCE8145");
                // A negative NumMaxCreateFile disables the limit. With a limit of 3 and
                // numCreateFile at 3, saving is refused. numCreateFile grows only after a
                // completed save below.
                return;
            }

            // 再生リストを作成
			playList = CreatePlayList(1);
			// A null play list is reported as an out-of-memory error.
			if (playList == null)
			{
				// [IDS_ERR_OUT_OF_MEMORY "OUT_OF_MEMORY" 0 ]
				ResTools.ShowErrorMessage0(this, true, "IDS_ERR_OUT_OF_MEMORY", "SCE8152");
				return;
			}

            // GH1のとき 再生リストを作成時に1始まりのフレーム番号にしてある
            // 1始まりのフレーム番号は GetImageFromHaudio を呼び出すときに使われるが、
            // 0始まりを想定したプログラムの箇所もあるので、GH1用の修正を行 う。
            if (EditFrameUnit > 1)
            {
	            ShiftFirstFrameInPlayListForGH1(playList);
            }

            // 最小保存時間
            minSaveTime = GetMinimumSaveTime();

            // レジストリ設定 MinimumSaveTimeInSec を見て、
            // 秒数以下の保存リージョンを警告する。
            totalDuration = 0;
            // CheckMinSaveDuration also sums the play list length into totalDuration. The sum is
            // in the same units as _maxSave100nsec.Ticks, which is compared with it below.
            if (!CheckMinSaveDuration(playList, minSaveTime, ref totalDuration))
            {
                ResTools.ShowErrorMessage1(this, false,
                    "IDS_PLAYER_WARNING_SPLIT_SCENE", "SCE8168", minSaveTime);
                return;
            }
            // A total length of zero or less means nothing at all would be saved.
            if (totalDuration <= 0)
            {
                MessageBox.Show(this,
                    "すんません...。いくらなんでも、そりゃ無理です。\n" +
                    "せめて1フレームくらい残してくれないと...。(Sorry, in Japanese.)",
                    "秘密のレジストリ設定をしましたね？");
                return;
            }
            // An over-length play list is refused in every mode, but a message is shown only in
            // YouTube mode. For MaxSaveSeconds 900, the message shows 15 minutes.
            if (MaxSaveSeconds > 0 && totalDuration > _maxSave100nsec.Ticks) //★ [再生時間最大値]より大きい
            {
                if (YouTubeMode)
                {
                    // [IDS_SCE_ERR_OVER_TIME_FOR_YOTUBE "作成できる保存領域は%d分までです。" 2 "Save area can be set only %d minute in YouTube mode"]
                    ResTools.ShowErrorMessage2(this, false,
                                "IDS_SCE_ERR_OVER_TIME_FOR_YOTUBE", "SCE8203", MaxSaveSeconds / 60, MaxSaveSeconds / 60);
                }
                return;
            }

            // YouTubeモード
            if (YouTubeMode)
            {
                // YouTube mode writes its own playlist file and skips the native stream list and
                // the dialog.
                SaveForYouTubeMode(playList);
                return;
            }

			// SCStrmInfo リストを作成
			unsafe
			{
				uint count;
				uint byteSize;

				count = (uint)(playList.Count);
				// オーバーフローチェック（起こりえないだろうけど）
				if (count <= 0xFFFFFFFF / (uint)sizeof(_SCStrmInfo))
				{
					// The guard keeps count times the entry size within 32 bits. On overflow, the
					// maximum size is requested instead, which the allocation is then expected to
					// refuse.
					byteSize = count * (uint)sizeof(_SCStrmInfo);
				}
				else
				{
					byteSize = 0xFFFFFFFF;
				}
				// One _SCStrmInfo entry is allocated per play list entry, in play list order.
				contStrmList = (_SCStrmInfo*)Module1.@new(byteSize);
				if (contStrmList == null)
				{
					// [IDS_ERR_OUT_OF_MEMORY "OUT_OF_MEMORY" 0 ]
					ResTools.ShowErrorMessage0(this, true, "IDS_ERR_OUT_OF_MEMORY", "SCE8222");
					return;
				}
			}

            curSceneNo = -1;
			// After the scene check, curSceneNo always equals the entry's sceneNo. Each entry
			// therefore takes the content stream of its own scene.
			for (i = 0; i < playList.Count; i++)
			{
				PlayTime playTime;

				playTime = playList[i];

                // シーン番号(誤差許容)
                if (curSceneNo < 0 || curSceneNo != playTime.sceneNo)
                {
                    curSceneNo = playTime.sceneNo;
                }

				// 動画情報
				unsafe
				{
					// Entry i lies at i times the entry size from the start of the block.
					_SCStrmInfo* contStrm = (_SCStrmInfo*)((int)contStrmList + (i * sizeof(_SCStrmInfo)));
					contStrm->strm = *(IStreamInfoReaderWrapper**)sceneList[curSceneNo].contentInfoReaderWrapper;	// タイムライン or コンテンツ情報
					contStrm->startTime = playTime.startTime;	// タイムライン or コンテンツ時刻
					contStrm->endTime = playTime.endTime;		// タイムライン or コンテンツ時刻
				}
			}

			// 動画保存ダイアログ
			dlg = new SaveDialog();
			if (dlg == null)
			{
                unsafe
                {
                    Module1.delete((void*)contStrmList);
                }
				// [IDS_ERR_OUT_OF_MEMORY "OUT_OF_MEMORY" 0 ]
				ResTools.ShowErrorMessage0(this, true, "IDS_ERR_OUT_OF_MEMORY", "SCE8239");
				return;
			}

			// set dialog state
			dlg.numContStrmList = playList.Count;
			// The buffer and its entry count are handed to the dialog, which saves from them.
			dlg.contStrmList = contStrmList;
			dlg.firstScene = sceneList[playList[0].sceneNo];
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.appType = appType;
			dlg.presetOutputFolder = PresetOutputFolder;
			dlg.usePostfix = UsePostfix;
			// ShowDialog blocks until the save dialog closes. The canceled and endState values are
			// read only after that.
			dlg.ShowDialog(this);

			// Only a finished save that was not canceled is written to the output list, if there is
			// one, and counted toward the save limit.
			if (!dlg.canceled && dlg.endState == 0) {
				if (!string.IsNullOrEmpty(OutputListFileName)) {
					AddOutputFileNameToOutputList(dlg.outputFileName);
				}
				++numCreateFile;
			}

			// バッチで動かしているとき、保存したら閉じる
			if (!dlg.canceled && PresetOutputFolder != null)
			{
				// With a preset output folder, any save that was not canceled closes the editor,
				// even when endState is not 0.
				this.Close();
			}
			dlg.Dispose();
		}

        /// <summary>
        /// Sums the length of every play list entry and turns the total into a size estimate
        /// through EstimateFileSize.
        /// </summary>
        private long EstimateEditedFileSize(List<PlayTime> playList)
        {
            long totalTime = 0;
            foreach (PlayTime playTime in playList)
            {
                totalTime += playTime.endTime - playTime.startTime;
            }
            return EstimateFileSize(totalTime);
        }

        private long EstimateFileSize(long time)
        {
            // Scales totalFileSize by the share of the full length. Example: a size of 1,000,000
            // over 100 s, with 25 s kept, gives 250,000.
            return (long)(totalFileSize * ((double)time / totalTime.Ticks));
        }

        // YouTube mode保存
        /// <summary>
        /// 再生リストからコンテファイルを作成する
        /// </summary>
        private void SaveForYouTubeMode(List<PlayTime> playList)
        {
            string contFileName;
            // The temp file is deleted and only its name is reused with a .cont extension. When the
            // playlist write fails, nothing is listed and the form stays open.
            contFileName = Path.GetTempFileName();
            File.Delete(contFileName);
            contFileName = Path.ChangeExtension(contFileName, ".cont");
            int result = CreatePlaylistContFile(contFileName, playList);
            if (result != 0)
            {
                // The error code is shown as eight hex digits. For example, a result of 1 becomes
                // SCE00000001.
                ResTools.ShowErrorMessage0(this, false, "IDS_EDT_ERR_SAVE_FAILED", string.Format("SCE{0:X8}", result));
                return;
            }
            AddOutputFileNameToOutputList(contFileName);
            this.Close();
        }

        /// <summary>
        /// 編集画面で指定された場所のファイル名をリストファイルに記述する
        /// </summary>
        /// <param name="outputFileName"></param>
		private void AddOutputFileNameToOutputList(string outputFileName)
		{
			try
			{
				// Appends one line per saved file in UTF-16. Any exception from opening or writing
				// is caught and ignored, so a save is never stopped by the list file.
				StreamWriter stream = new StreamWriter(OutputListFileName, true, Encoding.Unicode);
				stream.WriteLine(outputFileName);
				stream.Close();
			}
			catch (System.Exception)
			{
			}
		}

        /// <summary>
        /// Sets Enabled on every Button or ExButtonControl found anywhere below control, searching
        /// depth first through all nested containers.
        /// </summary>
        private void EnableChildButtons(Control control, bool flag) 
        {
            Control ctrl = null;
            Type ctrlType = null;
            IEnumerator enumerator = null;

            enumerator = control.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ctrl = (Control)(enumerator.Current);
                    ctrlType = ctrl.GetType();
                    // Exact type and subclass checks together accept the class itself and anything
                    // derived from it.
                    if (ctrlType == typeof(ExButtonControl) || ctrlType.IsSubclassOf(typeof(ExButtonControl)))
                    {
                        (ctrl as ExButtonControl).Enabled = flag;
                    }
                    else if (ctrlType == typeof(Button) || ctrlType.IsSubclassOf(typeof(Button)))
                    {
                        ctrl.Enabled = flag;
                    }
                    // The recursion runs for every child, so buttons placed inside panels, and
                    // inside other buttons, are reached too.
                    EnableChildButtons(ctrl, flag);
                }
            }
            finally 
            {
                // The enumerator is disposed only when it implements IDisposable, even if the loop
                // throws.
                IDisposable disposer;
                disposer = enumerator as IDisposable;
                if (disposer != null)
                {
                    disposer.Dispose();
                }
            }
        }

        private void EnableAllButtons(bool flag)
        {
            EnableChildButtons(this, flag);

            // The OK and NG buttons are shown only when an IIS file exists. Each is enabled only
            // if clips with that rating exist, whatever flag says.
            if (isExistIisFile)
            {
                selectGoodButton.Visible = true;
                unselectBadButton.Visible = true;
            
                selectGoodButton.Enabled = ((isExistIisOK) ? flag : false);
                unselectBadButton.Enabled = ((isExistIisNG) ? flag : false);
            }

            // GH1なら 1フレーム前・次を無効にする
            if (EditFrameUnit > 1)
            {
	            // With EditFrameUnit above 1, the single-frame step buttons stay disabled, even
	            // when flag is true.
	            seekPrevFrameButton.Enabled = false;
    	        seekNextFrameButton.Enabled = false;
        	    inPrevFrameButton.Enabled = false;
            	inNextFrameButton.Enabled = false;
	            outPrevFrameButton.Enabled = false;
    	        outNextFrameButton.Enabled = false;
            }

            // これらはボタンを無効にしたくない
            closeButton.Enabled = true;
            close2Button.Enabled = true;
        }

        // ファイル名からAv file か Playlist Xml file かを判断する
        private int GuessFileType(string fileName)
        {
            // Returns 1 only for the exact extension .cont, and 2 for anything else. The
            // comparison is case-sensitive, so .CONT gives 2, as does a name with no extension.
            string extension = null;
            extension = Path.GetExtension(fileName);
            if (extension.CompareTo(".cont") == 0)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        private void SetThumbnailIisIcon(VideoClip clip)
        {
            // Positive ratings index okIconImageList and negative ones index ngIconImageList, both
            // from zero. A rating of 2 uses OK image 1, and -1 uses NG image 0. Zero clears the
            // icon.
            int iisIcon = ((int)clip.iisType);
            if (iisIcon > 0)
            {
                clip.thumbnailPanel.iconPictureBox.Image = okIconImageList.Images[iisIcon - 1];
            }
            else if (iisIcon < 0)
            {
                clip.thumbnailPanel.iconPictureBox.Image = ngIconImageList.Images[-iisIcon - 1];
            }
            else
            {
                clip.thumbnailPanel.iconPictureBox.Image = null;
            }
        }

        /// <summary>
        /// Loads the first and the last frame of a clip, each only when missing, using the scene's
        /// image size. Any frame fetch failure is reported and returns false. A failure on the
        /// first frame leaves the last frame untouched.
        /// </summary>
        unsafe private Boolean SetThumbnailImage(VideoClip clip)
        {
			Scene scene = null;
            HBITMAP__* firstHandle;
            HBITMAP__* lastHandle;
            long startFrameTime, curFrameTime;
            TimeSpan newCurFrameTime, adjustCurFrameTime;
            IntPtr srcBitmap;

            scene = sceneList[clip.sceneNo];
            int error;
            int width, height;

            width = scene.imageWidth;
            height = scene.imageHeight;

            // The first frame and the thumbnail are built together. A clip that already has its
            // first frame keeps its thumbnail and icon as they are.
            if (clip.firstFrameImage == null)
            {
                // 先頭フレーム
                firstHandle = null;

                // VideoClip の先頭値を使用
                startFrameTime = clip.startTime_Scene.Ticks;

                // The frame is read at the clip's scene time, in 100 ns ticks, from the scene's
                // stream reader.
                error = Module1.StreamInfoReaderGetFrame(
                    scene.streamInfoReaderWrapper,
                    ref startFrameTime,
                    (uint)width, (uint)height,
                    ref firstHandle);
                if (error != 0 || firstHandle == null)
                {
                    // [IDS_SCAPD_ERR_THB "サムネイルデータが上手く作れませんでした。 time=%d" 2 "SetThumbnailImage faild. time=%d" 0 ]
                    ResTools.ShowErrorMessage0(this, true,
                        "IDS_SCAPD_ERR_THB", "SCE8612 time=" + startFrameTime);
                    return false;
                }

                srcBitmap = (IntPtr)firstHandle;

                // 先頭フレームを設定
                clip.firstFrameImage = Bitmap.FromHbitmap(srcBitmap);

                // サムネイル作成
                Bitmap thumbnailBitmap = new Bitmap(
                    clip.thumbnailPanel.pictureBox.Width,
                    clip.thumbnailPanel.pictureBox.Height,
                    System.Drawing.Imaging.PixelFormat.Format32bppRgb);
                if (thumbnailBitmap == null)
                {
                    // [IDS_SCAPD_ERR_THB "サムネイルデータが上手く作れませんでした。 time=%d" 2 "SetThumbnailImage faild. time=%d" 0 ]
                    ResTools.ShowErrorMessage0(this, true,
                        "IDS_SCAPD_ERR_THB", "SCE8623 time=" + startFrameTime);
                    return false;
                }

                Graphics imgGra = Graphics.FromImage(thumbnailBitmap);
                Rectangle rect = clip.thumbnailPanel.pictureBox.Bounds;
                Color drawColor = Color.Black;
                using (SolidBrush brush = new SolidBrush(drawColor))
                {
                    imgGra.FillRectangle(brush, rect);
                }
                int h;
                // Letterboxes the frame with the scene aspect ratio. For a 160 by 120 box at 16:9,
                // h is 90, and the image is drawn 15 pixels from the top on the black fill.
                h = clip.thumbnailPanel.pictureBox.Width * scene.videoAspectY / scene.videoAspectX;
                Rectangle drawRect = new Rectangle(0,
                    (clip.thumbnailPanel.pictureBox.Height - h) / 2,
                    clip.thumbnailPanel.pictureBox.Width,
                    h);
                imgGra.DrawImage(clip.firstFrameImage, drawRect);
                imgGra.Dispose();
                clip.thumbnailPanel.pictureBox.Image = thumbnailBitmap;

                SetThumbnailIisIcon(clip);

                // The native bitmap handle is released once the managed Bitmap has been made from
                // it.
                Module1.DeleteObject(firstHandle);
             }


            if (clip.lastFrameImage == null)
            {
                // 末尾フレーム
                lastHandle = null;

                // VideoClip の末尾値を使用し、最終フレーム時刻を算出
                newCurFrameTime = clip.startTime_Scene + clip.duration - scene.timeOfOneFrame;
                // The last frame starts one frame before the clip end. ReviseTimeToFrame snaps
                // that time, and it is also kept in lastFrameTime_Video.
                adjustCurFrameTime = ReviseTimeToFrame(newCurFrameTime);
                // シーン位置が最終フレームの時間位置を持つことを保障しておく
                clip.lastFrameTime_Video = adjustCurFrameTime;
                curFrameTime = clip.lastFrameTime_Video.Ticks;

                {
                    error = Module1.StreamInfoReaderGetFrame(
                        scene.streamInfoReaderWrapper,
                        ref curFrameTime,
                        (uint)width, (uint)height,
                        ref lastHandle);
                    if (error != 0 || lastHandle == null)
                    {
                        // [IDS_SCAPD_ERR_THB "サムネイルデータが上手く作れませんでした。 time=%d" 2 ]
                        ResTools.ShowErrorMessage0(this, true,
                            "IDS_SCAPD_ERR_THB", "SCE8665 time=" + curFrameTime);
                        return false;
                    }
                }

                srcBitmap = (IntPtr)lastHandle;

                // 最終フレームを設定
                clip.lastFrameImage = Bitmap.FromHbitmap(srcBitmap);

                // Released the same way as the first frame handle.
                Module1.DeleteObject(lastHandle);
            }

            return true;
        }


		/// <summary>
		/// Rebuilds the list in two passes. The first merges neighbours that share scene, rating
		/// and select state, and renumbers clipNo consecutively. The second marks each selected
		/// clip's place in its run and returns the number of runs.
		/// </summary>
		private int ReconstructEditList()
		{
            LinkedListNode<VideoClip> node = null;
            VideoClip clip, nextClip;
            int numSelected;
            VideoClip.SelectType prevType;

			clip = null;
			nextClip = null;

			// 隣合ったクリップで、SceneNoと種類が共に同期するようなものは、くっつける
            node = editList.First;
            // editList must hold at least one clip, since the first node's Next is read at once.
            while (true)
            {
                LinkedListNode<VideoClip> next = node.Next;
                if (next == null)
                {
                    break;
                }

                clip = node.Value;
                nextClip = next.Value;

                // Each clip gets its predecessor's number plus one, starting from the first clip's
                // own clipNo.
                nextClip.clipNo = clip.clipNo + 1;

                if (clip.sceneNo == nextClip.sceneNo &&
                    clip.iisType == nextClip.iisType &&
                    clip.selectType == nextClip.selectType)
                {
                    // The merged clip keeps its first frame and thumbnail, takes the last frame of
                    // the removed clip, and adds its duration.
                    clip.duration += nextClip.duration;
                    clip.lastFrameImage = nextClip.lastFrameImage;
                    clip.lastFrameTime_Video = nextClip.lastFrameTime_Video;
                    editList.Remove(next);
                }
                else
                {
                    // The node only advances when no merge happened. This way three or more
                    // matching clips collapse into one.
                    node = next;
                }
            }

            // 再編集開始--再構築
            numSelected = 0;
			prevType = VideoClip.SelectType.NotSelected;
			for (
				node = editList.First;
				node != null;
				node = node.Next)
			{
				// Edit Scene
				clip = node.Value;
				if (clip.selectType == VideoClip.SelectType.NotSelected)
				{
					clip.selectConnection = VideoClip.SelectConnection.NotSelect;
					prevType = VideoClip.SelectType.NotSelected;
					continue;
				}

				// 対象Sceneが選択・未選択/削除を含む場合の処理
				VideoClip.SelectType type = clip.selectType;
				nextClip = (node.Next == null) ? null : node.Next.Value;
				// prevType holds the select state of the previous clip, so a change of state starts
				// a new run even when no unselected clip lies between.
				if (prevType != type)
				{
					// A run is counted once, at its Single or End clip. Example: types unselected,
					// saved, saved, deleted give NotSelect, Start, End and Single, so the count is
					// 2.
					if (nextClip == null || nextClip.selectType != type)
					{
						clip.selectConnection = VideoClip.SelectConnection.Single;
						++numSelected;
					}
					else 
					{
						clip.selectConnection = VideoClip.SelectConnection.Start;
					}
				}
				else 
				{
					if (nextClip == null || nextClip.selectType != type)
					{
						clip.selectConnection = VideoClip.SelectConnection.End;
						++numSelected;
					}
					else 
					{
						clip.selectConnection = VideoClip.SelectConnection.Center;
					}
				}
				
				prevType = type;
			}

			return numSelected;
		}

		// サムネイル貼り付け
		private void AllocateThumbnail()
		{
			// サムネイル配置
			int clipNo = 0;
            // One panel per clip, placed in list order, replaces the whole content of the
            // thumbnail strip.
            Control[] ctrls = new Control[editList.Count];

			foreach(VideoClip clip in editList)
			{
				switch (clip.selectConnection)
				{
					case VideoClip.SelectConnection.NotSelect:
						clip.thumbnailPanel.BackgroundImage = thumbnailNotSelectImage;
						break;
					case VideoClip.SelectConnection.Start:
						clip.thumbnailPanel.BackgroundImage = thumbnailSelectLeftImage;
						break;
					case VideoClip.SelectConnection.End:
						clip.thumbnailPanel.BackgroundImage = thumbnailSelectRightImage;
						break;
					case VideoClip.SelectConnection.Single:
						clip.thumbnailPanel.BackgroundImage = thumbnailSelectOneImage;
						break;
					case VideoClip.SelectConnection.Center:
						clip.thumbnailPanel.BackgroundImage = thumbnailSelectCenterImage;
						break;
				}

                ctrls[clipNo ++] = clip.thumbnailPanel;
			}
            thumbnailAreaCenterExFlowLayoutPanel.Clear();
            thumbnailAreaCenterExFlowLayoutPanel.AddRange(ctrls);

            int firstDisplayedControl = 0;
            int lastDisplayedControl = 0;


            thumbnailAreaCenterExFlowLayoutPanel.GetDisplayedControlIndex(ref firstDisplayedControl, ref lastDisplayedControl);
                
            // When the last clip was visible, or nothing was reported as displayed, the strip is
            // scrolled so the last panel sits at the right edge.
            if (lastDisplayedControl == editList.Count - 1 || lastDisplayedControl == -1)
		    {
                thumbnailAreaCenterExFlowLayoutPanel.SetLastControlToRightPos();
            }

            AdjustThumbnailScrollLever();
		}

		/// <summary>
		/// Returns the first scene whose half-open range contains time. A time exactly at the end
		/// of the last scene also maps to that scene. Example: with scenes 0–10 s and 10–25 s, 25 s
		/// gives the second scene and 30 s gives null. sceneList must not be empty.
		/// </summary>
		private Scene SearchScene(TimeSpan time)
		{
			Scene foundScene;

			// Scene
			foreach (Scene scene in sceneList)
			{
				if (scene.startTime_Video <= time &&
					time < scene.startTime_Video + scene.duration)
				{
					return scene;
				}
			}

			Scene lastScene = sceneList[sceneList.Count - 1];
			if (lastScene.startTime_Video + lastScene.duration == time)
			{
				foundScene = lastScene;
			}
			else 
			{
				foundScene = null;
			}

			return foundScene;
		}

		private String TimeSpanToString(TimeSpan time)
		{
			Scene scene = null;

			scene = SearchScene(time);

			ulong frames = 0;

			// scene が見つかった場合、秒以下のフレーム数を求める
			if (scene != null)
			{
				long totalFrames, traceFrames;
				long timeForFrame;

				// time のトータルフレーム数
				totalFrames = Module1.Trans100nsecToFrame(time.Ticks, (uint)scene.fps, (uint)scene.fpsScale);

				// time-- を100nsec単位に戻したフレーム数
				traceFrames = Module1.Trans100nsecToFrame(((long)(time.TotalSeconds)) * 10000000L, (uint)scene.fps, (uint)scene.fpsScale);

				// 1000msec (1sec) 経過による times/00:00:00:00 のインクリメントを無視し、"秒以下の時間"を得る
				timeForFrame = Module1.TransFrameTo100nsec(traceFrames, (uint)scene.fps, (uint)scene.fpsScale);
				// If the frame count for the whole seconds converts back to a time in the previous
				// second, one frame is added. This keeps the frame count from reaching a full
				// second's worth.
				if ((timeForFrame / 10000000L + 1) == (long)time.TotalSeconds)
				{
					traceFrames += 1;
				}

				// "秒以下の時間"のフレーム数を差し引いたフレーム数を返す
				// たとえば "0:0:1:0" との差し引きを行って、その値を返す（"0:0:0:30"をくり下げる）
				frames = (ulong)(totalFrames - traceFrames);
			}

			// Builds hours, minutes, seconds and frames as two digits each, each followed by its
			// separator field. Frames stay 0 when no scene matches. Days are dropped because only
			// the Hours component is used.
			return String.Format(
				"{0:00}{4}{1:00}{5}{2:00}{6}{3:00}{7}",
				time.Hours,
				time.Minutes,
				time.Seconds,
				frames,
				timeHour,
				timemin,
				timeSec,
				timeFrame);
		}
	}
}
