/*
 * Holds editable sitting days and pushpin id while remembering the values it was built with, so
 * Reset can restore them. Setters raise PropertyChanged only on a real change; Json.NET builds
 * instances through the private constructor and skips the Original properties.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace JalreRa.ContainerManagement
{
    public class ContainerPushpinValue : INotifyPropertyChanged
    {
        private int? _sittingDays;
        private int _pushpinId;

        private readonly int? _originalSittingDays;
        private readonly int _originalPushpinId;
        
        
        /// <summary>
        /// A default instance has pushpin id 53 and no sitting days, and its originals match.
        /// </summary>
        public ContainerPushpinValue()
        {
            _originalPushpinId = 53;
            PushpinId = 53;
        }

        [JsonConstructor]
        private ContainerPushpinValue(int? sittingDays, int pushpinId)
        {
            // Originals are readonly, so they can only be captured here, before the setters run.
            _originalSittingDays = sittingDays;
            _originalPushpinId = pushpinId;
            
            SittingDays = sittingDays;
            PushpinId = pushpinId;
        }

        public ContainerPushpinValue(int sittingDays, int pushpinId)
            : this((int?)sittingDays, pushpinId)
        {
        }

        public void Reset()
        {
            SittingDays = _originalSittingDays;
            PushpinId = _originalPushpinId;
        }
        
        public int? SittingDays
        {
            get { return _sittingDays; }
            set
            {
                // Lifted comparison treats null as equal to null, so clearing an empty value
                // raises nothing.
                if (value == _sittingDays) return;
                _sittingDays = value;
                NotifyPropertyChanged();
            }
        }

        public int PushpinId
        {
            get { return _pushpinId; }
            set
            {
                if (value == _pushpinId) return;
                _pushpinId = value;
                NotifyPropertyChanged();
            }
        }
        
        [JsonIgnore]
        public int? OriginalSittingDays => _originalSittingDays;

        [JsonIgnore]
        public int OriginalPushpinId => _originalPushpinId;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, such as PushpinId.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
