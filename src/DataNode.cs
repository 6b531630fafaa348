/*
 * Holds one listed record (file path and name, MaoGanID, test and report dates, IntegityState
 * text, a check flag, a row Number and MGDWaveParaIndex) for data binding. Every setter except
 * FilePath stores a value only when it differs from the current one and then raises
 * PropertyChanged with the property's name, so bound views refresh once per real change and
 * repeated assignments stay silent.
 */
using System;
using System.ComponentModel;

namespace OBROVIA
{
    public class DataNode : INotifyPropertyChanged
    {
        private string m_FilePath = string.Empty;
        private string m_FileName = string.Empty;
        private string m_MaoGanID = string.Empty;
        /// <summary>
        /// Both dates default to the moment the node is constructed, not to an empty value.
        /// </summary>
        private DateTime m_TestDate = DateTime.Now;
        private DateTime m_ReportDate = DateTime.Now;
        private string m_IntegityState = string.Empty;
        /// <summary>
        /// New nodes start checked.
        /// </summary>
        private bool m_IsCheckOrNot = true;
        private int m_Number = 0;
        private int m_MGDWaveParaIndex = 0;
        public bool IsCheckOrNot
        {
            set
            {
                if (m_IsCheckOrNot != value)
                {
                    m_IsCheckOrNot = value;
                    this.OnPropertyChanged("IsCheckOrNot");
                }
            }
            get { return m_IsCheckOrNot; }
        }
        public int Number
        {
            set
            {
                if (m_Number != value)
                {
                    m_Number = value;
                    this.OnPropertyChanged("Number");
                }
            }
            get { return m_Number; }
        }

        public int MGDWaveParaIndex
        {
            set
            {
                if (m_MGDWaveParaIndex != value)
                {
                    m_MGDWaveParaIndex = value;
                    this.OnPropertyChanged("MGDWaveParaIndex");
                }
            }
            get { return m_MGDWaveParaIndex; }
        }

        public string FilePath
        {
            // Unlike the other properties, FilePath raises no PropertyChanged, so a binding to it
            // will not see later assignments.
            set { m_FilePath = value; }
            get { return m_FilePath; }
        }
        public string FileName
        {
            set
            {
                if (m_FileName != value)
                {
                    m_FileName = value;
                    this.OnPropertyChanged("FileName");
                }
            }
            get { return m_FileName; }
        }
        public string MaoGanID
        {
            set
            {
                if (m_MaoGanID != value)
                {
                    m_MaoGanID = value;
                    this.OnPropertyChanged("MaoGanID");
                }
            }
            get { return m_MaoGanID; }
        }
        public DateTime TestDate
        {
            set
            {
                // DateTime equality compares ticks only, so a new value that differs only in Kind
                // counts as unchanged and raises nothing.
                if (m_TestDate != value)
                {
                    m_TestDate = value;
                    this.OnPropertyChanged("TestDate");
                }
            }
            get { return m_TestDate; }
        }
        public DateTime ReportDate
        {
            set
            {
                if (m_ReportDate != value)
                {
                    m_ReportDate = value;
                    this.OnPropertyChanged("ReportDate");
                }
            }
            get { return m_ReportDate; }
        }
        public string IntegityState
        {
            set
            {
                // String != compares contents, so assigning an equal but separate string instance
                // raises nothing.
                if (m_IntegityState != value)
                {
                    m_IntegityState = value;
                    this.OnPropertyChanged("IntegityState");
                }
            }
            get { return m_IntegityState; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event to a local before the null check, so a handler removed between the
        /// check and the call cannot leave a null delegate to invoke. With no subscribers nothing
        /// is raised.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
