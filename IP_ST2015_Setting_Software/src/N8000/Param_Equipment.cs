/*
 * Keeps a count of ST-2015 equipment entries for each of sixteen message kinds, adds them up, and
 * derives a starting equipment number shown as text. The constructor copies the sixteen counts,
 * sets the start number to their total plus one, and stores the upper bound used when showing it.
 * The count setters raise no change events, so after changing counts or calling ClearSize a caller
 * must call DataUpdate to push every count, the total and the start number to bound views. Later
 * count changes do not recompute the start number; only its own setter changes it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace N8000
{
    internal class Param_Equipment : INotifyPropertyChanged
    {
        // Implement INotifyPropertyChanged Interface
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for one property name. Any exception thrown by a subscriber is
        /// logged and not rethrown, so DataUpdate goes on sending its remaining notifications even
        /// when one handler fails.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            try
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch (Exception exception)
            {
                IP_ST2015_Setting_Software.Program.logInfo.Error(exception);
            }
        }

        #region "ST-2015 Equipment Size"

        // 制御要求(N8000EX)
        private int n8000ex;
        /// <summary>
        /// Each count property is a plain field wrapper with no notification. DataUpdate announces
        /// them by name string, so renaming a property also needs the matching string changed
        /// there.
        /// </summary>
        public int N8000EX_Size
        {
            get { return n8000ex; }
            set { n8000ex = value; }
        }

        // 制御応答(N8010EX)
        private int n8010ex;

        public int N8010EX_Size
        {
            get { return n8010ex; }
            set { n8010ex = value; }
        }

        // 電源状態監視(N8500MS)
        private int n8500ms;

        public int N8500MS_Size
        {
            get { return n8500ms; }
            set { n8500ms = value; }
        }

        // UPS状態監視(N8510MS)
        private int n8510ms;

        public int N8510MS_Size
        {
            get { return n8510ms; }
            set { n8510ms = value; }
        }

        // ファシリティ設定(N8540DS)
        private int n8540ds;

        public int N8540DS_Size
        {
            get { return n8540ds; }
            set { n8540ds = value; }
        }

        // 温湿度監視(N8600MS)
        private int n8600ms;
        public int N8600MS_Size
        {
            get { return n8600ms; }
            set { n8600ms = value; }
        }

        // 漏水検知(N8616MS)
        private int n8616ms;

        public int N8616MS_Size
        {
            get { return n8616ms; }
            set { n8616ms = value; }
        }

        // センサ設定(N8640DS)
        private int n8640ds;

        public int N8640DS_Size
        {
            get { return n8640ds; }
            set { n8640ds = value; }
        }

        // シーケンシャル通知(N8000RS)
        private int n8000rs;

        public int N8000RS_Size
        {
            get { return n8000rs; }
            set { n8000rs = value; }
        }

        // 通知結果(N8010RS)
        private int n8010rs;

        public int N8010RS_Size
        {
            get { return n8010rs; }
            set { n8010rs = value; }
        }

        // スタンドアロン通知(N8400RS)
        private int n8400rs;

        public int N8400RS_Size
        {
            get { return n8400rs; }
            set { n8400rs = value; }
        }

        // ロギング制御(N8000CO)
        private int n8000co;

        public int N8000CO_Size
        {
            get { return n8000co; }
            set { n8000co = value; }
        }

        // アラーム一覧取得要求(N8000AL)
        private int n8000al;

        public int N8000AL_Size
        {
            get { return n8000al; }
            set { n8000al = value; }
        }

        // アラームクリア(N8000AF)
        private int n8000af;

        public int N8000AF_Size
        {
            get { return n8000af; }
            set { n8000af = value; }
        }

        // シーケンシャル履歴一覧取得要求(N8000MI)
        private int n8000mi;

        public int N8000MI_Size
        {
            get { return n8000mi; }
            set { n8000mi = value; }
        }

        // シーケンシャル履歴クリア(N8000DI)
        private int n8000di;

        public int N8000DI_Size
        {
            get { return n8000di; }
            set { n8000di = value; }
        }

        // 合計ST-2015設定機器数(n)
        private int ip2015st;
        /// <summary>
        /// Held apart from the sixteen counts: the constructor does not set it, and
        /// GetTotalEquipmentSize, DataUpdate and ClearSize do not touch it. It starts at zero and
        /// stays out of the total.
        /// </summary>
        public int IP2015ST_Size
        {
            get { return ip2015st; }
            set { ip2015st = value; }
        }

        #endregion

        /// <summary>
        /// Recomputed on every read, so it always matches the current counts. Bindings still see a
        /// new value only after DataUpdate raises this name.
        /// </summary>
        public int TotalEquipmentSize
        {
            get { return GetTotalEquipmentSize(); }
        }

        // 開始機器No.
        private int beginEquipmentNo;

        public string BeginEquipmentNo
        {
            get
            {
                // Shows the number only when it lies in 1..MaxEquipmentSize, otherwise a dash.
                // Example: counts summing to 3 give a start of 4, shown as "4" when the maximum is
                // 4 or more and as "-" when it is 3.
                if (0 < beginEquipmentNo && beginEquipmentNo <= MaxEquipmentSize)
                {
                    return beginEquipmentNo.ToString();
                }

                return "-";
            }
            set
            {
                // Text that is not an integer, such as the displayed dash, is ignored and the
                // previous number is kept. Any integer is stored, even out of range, and the
                // getter then shows a dash.
                if (int.TryParse(value, out var eno))
                {
                    beginEquipmentNo = eno;
                }
            }
        }

        /// <summary>
        /// Set only in the constructor; it bounds the start number for display and does not limit
        /// the counts.
        /// </summary>
        private int MaxEquipmentSize;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Param_Equipment(                
                int n8000ex_size,
                int n8010ex_size,
                int n8500ms_size,
                int n8510ms_size,
                int n8540ds_size,
                int n8600ms_size,
                int n8616ms_size,
                int n8640ds_size,
                int n8000rs_size,
                int n8010rs_size,
                int n8400rs_size,
                int n8000co_size,
                int n8000al_size,
                int n8000af_size,
                int n8000mi_size,
                int n8000di_size,
                int maxEquipmentSize
            )
        {
            // 制御要求
            n8000ex = n8000ex_size;
            // 制御応答
            n8010ex = n8010ex_size;
            // 電源状態監視
            n8500ms = n8500ms_size;
            // UPS状態監視
            n8510ms = n8510ms_size;
            // ファシリティ設定
            n8540ds = n8540ds_size;
            // 温湿度監視
            n8600ms = n8600ms_size;
            // 漏水監視
            n8616ms = n8616ms_size;
            // 漏水センサ設定
            n8640ds = n8640ds_size;
            // シーケンシャル通知
            n8000rs = n8000rs_size;
            // 通知結果
            n8010rs = n8010rs_size;
            // スタンドアロン通知
            n8400rs = n8400rs_size;
            // ロギング制御
            n8000co = n8000co_size;
            // アラーム一覧取得要求
            n8000al = n8000al_size;
            // アラーム確認
            n8000af = n8000af_size;
            // 履歴一覧取得要求
            n8000mi = n8000mi_size;
            // 履歴クリア
            n8000di = n8000di_size;

            // 開始機器NO
            beginEquipmentNo = GetTotalEquipmentSize() + 1;

            // 装置台数(最大)
            MaxEquipmentSize = maxEquipmentSize;
        }

        /// <summary>
        /// 上流装置等の機器数設定値の合計
        /// </summary>
        /// <returns>機器数設定値の合計</returns>
        public int GetTotalEquipmentSize()
        {
            // Adds the sixteen counts; for example two control requests and one power monitor,
            // with the rest zero, give 3. The constructor adds one to this to get the start
            // number.
            return N8000EX_Size + N8010EX_Size + N8500MS_Size + N8510MS_Size + N8540DS_Size + 
                      N8600MS_Size + N8616MS_Size + N8640DS_Size + N8000RS_Size + N8010RS_Size + 
                      N8400RS_Size + N8000CO_Size + N8000AL_Size + N8000AF_Size + N8000MI_Size + N8000DI_Size;
        }

        public void DataUpdate()
        {
            // Notifies by property name string; the sixteen counts go first, followed by the two
            // derived values.
            OnPropertyChanged("N8000EX_Size");
            OnPropertyChanged("N8010EX_Size");
            OnPropertyChanged("N8500MS_Size");
            OnPropertyChanged("N8510MS_Size");
            OnPropertyChanged("N8540DS_Size");
            OnPropertyChanged("N8600MS_Size");
            OnPropertyChanged("N8616MS_Size");
            OnPropertyChanged("N8640DS_Size");
            OnPropertyChanged("N8000RS_Size");
            OnPropertyChanged("N8010RS_Size");
            OnPropertyChanged("N8400RS_Size");
            OnPropertyChanged("N8000CO_Size");
            OnPropertyChanged("N8000AL_Size");
            OnPropertyChanged("N8000AF_Size");
            OnPropertyChanged("N8000MI_Size");
            OnPropertyChanged("N8000DI_Size");

            OnPropertyChanged("TotalEquipmentSize");
            OnPropertyChanged("BeginEquipmentNo");
        }

        /// <summary>
        /// 各機種のST-2015サイズをクリア
        /// </summary>
        public void ClearSize()
        {
            // Zeroes only the sixteen counts that make up the total. It neither resets the start
            // number nor raises notifications, so call DataUpdate afterwards to refresh bindings.
            N8000EX_Size = 0;           // 制御要求(N8000EX)
            N8010EX_Size = 0;           // 制御応答(N8010EX)
            N8500MS_Size = 0;           // 電源状態監視(N8500MS)
            N8510MS_Size = 0;           // UPS状態監視(N8510MS)
            N8540DS_Size = 0;           // ファシリティ設定(N8540DS)
            N8600MS_Size = 0;           // 温湿度監視(N8600MS)
            N8616MS_Size = 0;           // 漏水検知(N8616MS)
            N8640DS_Size = 0;           // センサ設定(N8640DS)
            N8000RS_Size = 0;           // シーケンシャル通知(N8000RS)
            N8010RS_Size = 0;           // 通知結果(N8010RS)
            N8400RS_Size = 0;           // スタンドアロン通知(N8400RS)
            N8000CO_Size = 0;           // ロギング制御(N8000CO)
            N8000AL_Size = 0;           // アラーム一覧取得要求(N8000AL)
            N8000AF_Size = 0;           // アラームクリア(N8000AF)
            N8000MI_Size = 0;           // シーケンシャル履歴一覧取得要求(N8000MI)
            N8000DI_Size = 0;           // シーケンシャル履歴クリア(N8000DI)
        }
    }
}
