/*
 * Serializable container that TxSerializer writes to and reads from disk, holding a file name, a
 * creation time and two DataSets. The creation time is stamped in the constructor. Deserialization
 * restores the stored fields without running the constructor, so an object that is read back keeps
 * the time it was written with.
 */
using System;
using System.Data;

namespace MelveZo.Serializer
{
    /// <summary>
    /// This file is used to serialized table between user
    /// </summary>
    [Serializable]
    public class TxTransferFile
    {
        private String _FileName = null;
        private DateTime _CreateTime = DateTime.MinValue;

       
        /// <summary>
        /// Constructor that set date time
        /// </summary>
        public TxTransferFile()
        {
            // Uses local time. The field initializer's MinValue remains only if something later
            // sets the property back to it.
            CreateTime = DateTime.Now;
        }

        /// <summary>
        /// File Name 
        /// </summary>
        public String FileName
        {
            get
            {
                return (_FileName);
            }
            set
            {
                _FileName = value;
            }
        }


        /// <summary>
        /// File creation time
        /// </summary>
        public DateTime CreateTime
        {
            get
            {
                return (_CreateTime);
            }
            set
            {
                _CreateTime = value;
            }
        }

        /// <summary>
        /// Summary dataset
        /// </summary>
        private DataSet _DataSet_Comp = null;
        public DataSet DataSetComp
        {
            get
            {
                // Lazy creation means this getter never returns null. An object read back with a
                // null field gets a new, empty DataSet on first access.
                if (_DataSet_Comp == null)
                {
                    _DataSet_Comp = new DataSet();
                }

                return (_DataSet_Comp);
            }
            set
            {
                // Assigning null is allowed; the next get then creates a fresh empty DataSet.
                _DataSet_Comp = value;
            }
        }

        /// <summary>
        /// Detail dataset
        /// </summary>
        private DataSet _DataSet_Data = null;
        public DataSet DataSetData
        {
            get
            {
                if (_DataSet_Data == null)
                {
                    // Same lazy rule as DataSetComp: reading the property first ensures a DataSet
                    // instance exists.
                    _DataSet_Data = new DataSet();
                }

                return (_DataSet_Data);
            }
            set
            {
                _DataSet_Data = value;
            }
        }
    }
}
