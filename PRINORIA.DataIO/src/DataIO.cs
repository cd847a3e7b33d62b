using System.Data;

namespace PRINORIA.DataIO
{
    /// <summary>
    /// <para>File name:DataIO.cs</para>
    /// <para>Date:20/11/2014</para>
    /// <para>Main functions:This class is in charge of output data from different files</para>
    /// </summary>
    public abstract class DataIO
    {
        /// <summary>
        /// Holds the path to read from; the doc comments disagree on whether it includes the file
        /// name, but import opens it directly as a file.
        /// </summary>
        private string __dpath;
        private DataTable __data;
        /// <summary>
        /// Not set by any constructor, so it stays null until SavePath is assigned; save needs it.
        /// </summary>
        private string __savePath;
        /// <summary>
        /// read data
        /// </summary>
        public abstract void import();
        /// <summary>
        /// save data
        /// </summary>
        public abstract void save();
        /// <summary>
        /// Creat a empty dataIO class
        /// </summary>
        public DataIO()
        {
            __dpath = "";
            // Data stays null until import runs or a table is assigned, so calling save first
            // throws.
            __data = null;
        }
        /// <summary>
        /// Creat a dataIO class with the datapath
        /// </summary>
        /// <param name="datapath">Input file path which <B>NOT INCLUDE THE FILE NAME</B></param>
        public DataIO(string datapath)
        {
            __dpath = datapath;
            __data = null;
        }
        /// <summary>
        /// Get or set File path . e.g. D:\myData\input.txt, which INCLUDES the file name!
        /// </summary>
        public string DataPath
        {
            get
            {
                return __dpath;
            }
            set
            {
                __dpath = value;
            }
        }
        /// <summary>
        /// Get or set DataTable format matrix
        /// </summary>
        public DataTable Data
        {
            get
            {
                return __data;
            }
            set
            {
                __data = value;
            }
        }
        /// <summary>
        /// Get or set the path to save the data, which INCLUDES the file name!
        /// </summary>
        public string SavePath
        {
            get
            {
                return __savePath;
            }
            set
            {
                __savePath = value;
            }
        }
       

    }
}
