/*
 * Shows a Windows Media Player control beside a one-column list and plays a caller-supplied list
 * of sound files through both in step. PlayMusic fills the player's current playlist and the list
 * view in the same order, so a row index is also a playlist index. The player's item-change and
 * error events then set row icons by matching each row's file-path subitem against the media's
 * source URL, and clicking a row jumps playback to that playlist item. Closing the window only
 * stops playback and hides it, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WMPLib;


namespace IP_ST2015_Setting_Software
{
    public partial class MediaPlayFrm : Form
    {
        /// <summary>
        /// Owns the image list, so Dispose releases it together with the form.
        /// </summary>
        private IContainer components;
        private AxWMPLib.AxWindowsMediaPlayer axWMPlayer;
        private ListView lstwPlayList;
        /// <summary>
        /// Small icons for the rows: index 0 marks the item now playing, index 1 marks a file that
        /// failed to play, and -1 shows no icon.
        /// </summary>
        private ImageList imglist;

        /// <summary>
        /// Designer-style dispose: the container's components are released only on an explicit
        /// dispose, not from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the player events, list selection and form closing to the
        /// handlers below; the player and icon states come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaPlayFrm));
            this.axWMPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.lstwPlayList = new System.Windows.Forms.ListView();
            this.imglist = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.axWMPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // axWMPlayer
            // 
            this.axWMPlayer.Enabled = true;
            this.axWMPlayer.Location = new System.Drawing.Point(0, 0);
            this.axWMPlayer.Name = "axWMPlayer";
            this.axWMPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWMPlayer.OcxState")));
            this.axWMPlayer.Size = new System.Drawing.Size(339, 244);
            this.axWMPlayer.TabIndex = 33;
            this.axWMPlayer.UseWaitCursor = true;
            this.axWMPlayer.MediaError += new AxWMPLib._WMPOCXEvents_MediaErrorEventHandler(this.axWMPlayer_MediaError);
            this.axWMPlayer.CurrentItemChange += new AxWMPLib._WMPOCXEvents_CurrentItemChangeEventHandler(this.axWMPlayer_CurrentItemChange);
            // 
            // lstwPlayList
            // 
            this.lstwPlayList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstwPlayList.Location = new System.Drawing.Point(340, 0);
            this.lstwPlayList.MultiSelect = false;
            this.lstwPlayList.Name = "lstwPlayList";
            this.lstwPlayList.Size = new System.Drawing.Size(223, 244);
            this.lstwPlayList.SmallImageList = this.imglist;
            this.lstwPlayList.TabIndex = 34;
            this.lstwPlayList.UseCompatibleStateImageBehavior = false;
            this.lstwPlayList.View = System.Windows.Forms.View.Details;
            this.lstwPlayList.SelectedIndexChanged += new System.EventHandler(this.lstwPlayList_SelectedIndexChanged);
            // 
            // imglist
            // 
            this.imglist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglist.ImageStream")));
            this.imglist.TransparentColor = System.Drawing.Color.Transparent;
            this.imglist.Images.SetKeyName(0, "mediaplay.ico");
            this.imglist.Images.SetKeyName(1, "mediaerror.ico");
            // 
            // MediaPlayFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 244);
            this.Controls.Add(this.lstwPlayList);
            this.Controls.Add(this.axWMPlayer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MediaPlayFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Media Play";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MediaPlayFrm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.axWMPlayer)).EndInit();
            this.ResumeLayout(false);

        }

        #region コンストラクタ

        /// <summary>
        /// メディア再生フォーム
        /// </summary>
        public MediaPlayFrm()
        {
            // Only one column is added, so the file path stored as the second subitem is kept for
            // matching but not displayed.
            InitializeComponent();
            //リストビュー項目追加
            lstwPlayList.Columns.Add("Play Sound", 200, HorizontalAlignment.Left);
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// メディアファイルを再生する
        /// </summary>
        /// <param name="list">メディアファイル情報一覧</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool PlayMusic(
            List<PlaySoundInfo> list)
        {
            try
            {
                // メディアプレイヤーの初期化と再生リストのクリア
                StopMusic();
                // Both lists are emptied before refilling, so the rows and the playlist start from
                // the same empty state and stay index-aligned.
                lstwPlayList.Items.Clear();
                axWMPlayer.currentPlaylist.clear();
                // A null list throws here and ends in the catch, which returns false; an empty
                // list skips the loop and also returns false.
                foreach (PlaySoundInfo info in list)
                {
                    // メディアプレイヤーと再生リストに再生ファイルを設定
                    axWMPlayer.currentPlaylist.insertItem(
                        axWMPlayer.currentPlaylist.count,
                        axWMPlayer.newMedia(info.filepath));

                    // Rows start with no icon; the item-change and error handlers set the icon
                    // later.
                    ListViewItem item = new ListViewItem();
                    item.ImageIndex = -1;
                    item.Text = info.filename;
                    // The full path goes into subitem 1, which both player event handlers compare
                    // with the media's source URL.
                    item.SubItems.Add(info.filepath);
                    lstwPlayList.Items.Add(item);
                }

                // リストが0件でない時
                if (axWMPlayer.currentPlaylist.count > 0)
                {
                    // True is returned only when at least one item was queued and play() did not
                    // throw.
                    axWMPlayer.Ctlcontrols.play();
                    return true;
                }
            }
            catch (System.Exception e)
            {
                Program.logInfo.Error(e);
            }
            return false;
        }

        /// <summary>
        /// メディアファイルを停止する
        /// </summary>
        public void StopMusic()
        {
            try
            {
                // Also called at the start of PlayMusic, so a list replaced mid-playback stops
                // first.
                axWMPlayer.Ctlcontrols.stop();
            }
            catch (System.Exception e)
            {
                Program.logInfo.Error(e);
            }
        }
        #endregion

        #region 非公開メソッド

        /// <summary>
        /// プレイヤー再生位置移動
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントパラメータ</param>
        private void axWMPlayer_CurrentItemChange(
            object sender,
            AxWMPLib._WMPOCXEvents_CurrentItemChangeEvent e)
        {
            // Runs on each playlist advance or jump.
            string filePath = axWMPlayer.currentMedia.sourceURL;

            for (int i = 0; i < lstwPlayList.Items.Count; i++)
            {
                ListViewItem item = lstwPlayList.Items[i];
                // Case-insensitive path match; every row with that path gets the play icon, not
                // just the first.
                if (String.Compare(item.SubItems[1].Text, filePath, true) == 0)
                {
                    lstwPlayList.Focus();
                    lstwPlayList.Items[i].ImageIndex = 0;
                }
                else
                {
                    // Rows marked with the error icon keep it, so a failed file stays flagged
                    // while other items play.
                    if (item.ImageIndex != 1 )
                    {
                        lstwPlayList.Items[i].ImageIndex = -1;
                    }
                    lstwPlayList.Focus();
                    // Clears selection on every non-playing row; the playing row's selection is
                    // left as it is.
                    lstwPlayList.Items[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// 再生エラー
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントパラメータ</param>
        private void axWMPlayer_MediaError(
            object sender,
            AxWMPLib._WMPOCXEvents_MediaErrorEvent e)
        {
            try
            {
                // The failed media's row gets the error icon (index 1), which
                // axWMPlayer_CurrentItemChange keeps.
                string filePath = ((IWMPMedia)e.pMediaObject).sourceURL;
                // Each row whose path matches is flagged, so duplicate entries of one failing file
                // are all marked.
                foreach (ListViewItem item in lstwPlayList.Items)
                {
                    if (String.Compare(item.SubItems[1].Text, filePath, true) == 0)
                    {
                        item.ImageIndex = 1;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 再生リストの音選択
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントパラメータ</param>
        private void lstwPlayList_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            try
            {
                // Relies on row index equalling playlist index, as PlayMusic builds them. When the
                // selection becomes empty, SelectedItems[0] throws and the catch only logs it.
                int row = lstwPlayList.SelectedItems[0].Index;
                IWMPMedia media = axWMPlayer.currentPlaylist[row];
                axWMPlayer.Ctlcontrols.playItem(media);

                
            }
            catch (System.Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 音楽フォーム閉じる
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントパラメータ</param>
        private void MediaPlayFrm_FormClosing(
            object sender, 
            FormClosingEventArgs e)
        {
            try
            {
                axWMPlayer.Ctlcontrols.stop();
                this.Hide();
                // Cancelling the close keeps the form and its player alive, so a later Show reuses
                // this instance; playback is stopped first so nothing keeps sounding while hidden.
                e.Cancel = true;
            }
            catch (System.Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        #endregion

    }
}
