/*
 * Holds the 832 schedule settings and the download and upload folder paths for the B2BDist
 * configuration section. Each property reads its value through the base Get the first time,
 * falling back to a default, and keeps it in a backing field. Setters write through Set and update
 * the field only when Set returns true. Reset sets every backing field back to null, so the next
 * read goes to the store again.
 */
using Zenlavo.Model.Types;
using System;


namespace Zenlavo.Settings {

    public class B2BDistSettings : AbstractSettings {


        internal B2BDistSettings(string username)
            : base(username) {
            this.Reset();
        }

        /// <summary>
        /// Call this to drop every cached value, so that values changed in the store after they
        /// were cached are read again on next access.
        /// </summary>
        public override void Reset() {
            _generate832Day = null;
            _generate832DayofWeek = null;
            _generate832Time = null;
            _generateLastDateExecute = null;
            _inProcess = null;
            _downloadFolder = null;
            _uploadFolder = null;
        }


        #region 832

        private string _generate832Day = null;
        public string Generate832Day {
            get {
                if (_generate832Day == null) {
                    // The stored value or the default is uppercased, so the default comes back as
                    // "WEEKLY".
                    _generate832Day = this.Get(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "Generate832Day", "Weekly").ToUpper();
                }
                return _generate832Day;
            }
            set {
                // The value is stored as given while the cache holds the uppercased copy, so reads
                // return uppercase text before and after a Reset.
                if (Set(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "Generate832Day", value)) {
                    _generate832Day = value.ToUpper();
                }
            }
        }

        private string _generate832DayofWeek = null;
        public string Generate832DayofWeek {
            get {
                if (_generate832DayofWeek == null) {
                    _generate832DayofWeek = this.Get(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "Generate832DayofWeek", "Friday").ToUpper();
                }
                return _generate832DayofWeek;
            }
            set {
                // The value is uppercased before calling Set, so a null value throws here before
                // anything is stored.
                if (Set(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "Generate832DayofWeek", value.ToUpper())) {
                    _generate832DayofWeek = value.ToUpper();
                }
            }
        }

        private Time _generate832Time = null;
        public Time Generate832Time {
            get {
                if (_generate832Time == null) {
                    // Only the hour is stored, so minutes and seconds are always zero; with no
                    // stored value this gives 19:00:00.
                    _generate832Time = new Time(this.Get(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "Generate832Time", 19), 0, 0);
                }
                return _generate832Time;
            }
            set {
                // A null value is ignored and only the Hour is saved. Setting 7:30 caches 7:30,
                // but after a Reset the getter reads back 7:00.
                if (value != null && Set(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "Generate832Time", value.Hour)) {
                    _generate832Time = value;
                }
            }
        }

        private Date _generateLastDateExecute = null;
        public Date GenerateLastDateExecute {
            get {
                if (_generateLastDateExecute == null) {
                    _generateLastDateExecute = Date.FromDateTimeString(this.Get<string>(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "832LastDateExecute", null));
                }
                return _generateLastDateExecute;
            }
            set {
                string lastDateExecuteStr = "";
                // A null date is saved as an empty string while the cache holds null.
                if (value == null) {
                   lastDateExecuteStr = "";
                }
                else {
                    lastDateExecuteStr = value.ToString();
                }
                

                if (Set(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "832LastDateExecute", lastDateExecuteStr)) {
                    _generateLastDateExecute = value;
                }
            }
        }


        /// <summary>
        /// A nullable bool is used because null marks "not loaded yet", which a plain bool cannot
        /// express.
        /// </summary>
        private bool? _inProcess = null;
        public bool InProcess {
            get {
                if (!_inProcess.HasValue) {
                    _inProcess = this.Get(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "832InProcess", false);
                }
                return _inProcess.Value;
            }
            set {
                if (Set(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "832InProcess", value)) {
                    _inProcess = value;
                }
            }
        }

        #endregion

        #region 820/ 834

        /// <summary>
        /// Location the download folder is at for 820s.
        /// </summary>
        private string _downloadFolder = null;
        public string DownloadFolder {
            get {
                if (_downloadFolder == null) {
                    // The empty-string default is not null, so it is cached after the first read
                    // just like a stored path.
                    _downloadFolder = this.Get(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "DownloadFolder", "");
                }
                return _downloadFolder;
            }
            set {
                if (Set(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "DownloadFolder", value)) {
                    _downloadFolder = value;
                }
            }
        }

        /// <summary>
        /// Location the upload folder is at for 834s.
        /// </summary>
        private string _uploadFolder = null;
        public string UploadFolder {
            get {
                if (_uploadFolder == null) {
                    _uploadFolder = this.Get(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "UploadFolder", "");
                }
                return _uploadFolder;
            }
            set {
                if (Set(AbstractSettings.B2BDIST, AbstractSettings.CONFIGURATION, "UploadFolder", value)) {
                    _uploadFolder = value;
                }
            }
        }

        #endregion


    }
}
