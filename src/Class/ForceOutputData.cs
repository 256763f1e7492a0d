/*
 * Holds one forced-output record as three integer values whose properties store and return them
 * unchanged, and is marked serializable.
 */
using System;
using System.Xml.Serialization;

namespace WelvaVia.Class
{
    [Serializable()]
    class ForceOutputData
    {
        private int _IO_Index;
        private int _IO_Type;
        /// <summary>
        /// No range is checked, so any int, including negatives, is kept exactly as set.
        /// </summary>
        private int _OnOff;

        public int IO_Index
        {
            get { return _IO_Index; }
            set
            {
                _IO_Index = value;
            }
        }
        public int IO_Type
        {
            get { return _IO_Type; }
            set
            {
                _IO_Type = value;
            }
        }
        public int OnOff
        {
            get { return _OnOff; }
            set
            {
                _OnOff = value;
            }
        }
    }
}
