/*
 * Nested types of the settings form: delegates for closing progress forms and for download events,
 * and enums for change kinds and MP3 play mode.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
namespace IP_ST2015_Setting_Software
{
	public partial class IP2015STSettingFrm : Form
	{
		private delegate void CloseProcessFormDelegate();
		private delegate void CloseUploadProcessBarFormDelegate();
		private enum IP2015_ChangeItems
		{
			/// <summary>
			/// Starts at 1, so the following members take the values 2 through 5.
			/// </summary>
			contactoutput = 1,
			cincoversation,
			cininterlock,
			cisemerypag,
			cinplaysoundfile
		}
		public delegate void DownloadConfigurationEventHandler();
		public delegate void DownloadSoundFilesEventHandler();
		private enum mp3_playmode
		{
			Random,
			Order
		}
	}
}
