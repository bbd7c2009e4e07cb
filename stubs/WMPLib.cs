// Stand-in for the Windows Media Player ActiveX control (AxWMPLib/WMPLib interop), which cannot
// run here. It is a plain control with only the types and members MediaPlayFrm uses: it keeps the
// play list and the current item, raises CurrentItemChange when play or playItem moves to an item
// and MediaError for a file it cannot open. It plays no sound.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace WMPLib
{
    public interface IWMPMedia
    {
        string sourceURL { get; }
    }

    public interface IWMPPlaylist
    {
        int count { get; }
        IWMPMedia this[int lIndex] { get; }
        void clear();
        void insertItem(int lIndex, IWMPMedia pIWMPMedia);
    }

    public interface IWMPControls
    {
        void play();
        void stop();
        void playItem(IWMPMedia pIWMPMedia);
    }
}

namespace AxWMPLib
{
    using WMPLib;

    public class _WMPOCXEvents_CurrentItemChangeEvent
    {
        public object pdispMedia;
        public _WMPOCXEvents_CurrentItemChangeEvent(object pdispMedia) { this.pdispMedia = pdispMedia; }
    }

    public class _WMPOCXEvents_MediaErrorEvent
    {
        public object pMediaObject;
        public _WMPOCXEvents_MediaErrorEvent(object pMediaObject) { this.pMediaObject = pMediaObject; }
    }

    public delegate void _WMPOCXEvents_CurrentItemChangeEventHandler(object sender, _WMPOCXEvents_CurrentItemChangeEvent e);
    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize, IWMPPlaylist, IWMPControls
    {
        private class Media : IWMPMedia
        {
            public string sourceURL { get; set; }
        }

        private readonly List<IWMPMedia> items = new List<IWMPMedia>();

        public event _WMPOCXEvents_CurrentItemChangeEventHandler CurrentItemChange;
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;

        public AxHost.State OcxState { get; set; }
        public IWMPPlaylist currentPlaylist { get { return this; } }
        public IWMPControls Ctlcontrols { get { return this; } }
        public IWMPMedia currentMedia { get; private set; }

        public IWMPMedia newMedia(string bstrURL) { return new Media { sourceURL = bstrURL }; }

        public void BeginInit() { }
        public void EndInit() { }

        int IWMPPlaylist.count { get { return items.Count; } }
        IWMPMedia IWMPPlaylist.this[int lIndex] { get { return items[lIndex]; } }
        void IWMPPlaylist.clear() { items.Clear(); currentMedia = null; }
        void IWMPPlaylist.insertItem(int lIndex, IWMPMedia pIWMPMedia) { items.Insert(lIndex, pIWMPMedia); }

        void IWMPControls.play()
        {
            if (currentMedia == null && items.Count > 0) { MoveTo(items[0]); }
        }

        /// <summary>
        /// Does nothing in this stub, while the real control's stop ends playback and resets the
        /// position.
        /// </summary>
        void IWMPControls.stop() { }

        void IWMPControls.playItem(IWMPMedia pIWMPMedia) { MoveTo(pIWMPMedia); }

        private void MoveTo(IWMPMedia media)
        {
            currentMedia = media;
            if (CurrentItemChange != null) { CurrentItemChange(this, new _WMPOCXEvents_CurrentItemChangeEvent(media)); }
            if (!File.Exists(media.sourceURL) && MediaError != null)
            {
                MediaError(this, new _WMPOCXEvents_MediaErrorEvent(media));
            }
        }
    }
}
