using System;
using System.Text;
using System.IO;
using System.Data;

namespace PRINORIA.DataIO
{
    /// <summary>
    /// <para>File name:TXTIO.cs</para>
    /// <para>Date:20/11/2014</para>
    /// <para>Main functions:This class is used to read/save the data from a plain text file.</para>
    /// </summary>
    public class TXTIO:DataIO
    {
        /// <summary>
        /// Stays null with the parameterless constructor; String.Split with a null array splits on
        /// whitespace.
        /// </summary>
        private char[] __deliminator;
        /// <summary>
        /// Defaults to false with the parameterless and delimiter-only constructors, so the first
        /// line is then read as data.
        /// </summary>
        private bool __headlineExists;
        /// <summary>
        /// Instatiate a txt reader class.
        /// </summary>
        public TXTIO():base()
        {
        
        }
        /// <summary>
        /// Instatiate a txt reader class.
        /// </summary>
        /// <param name="delimiter">
        /// Delimiter in your plain text file.such as ' ' , ','...
        /// </param>
        public TXTIO(char[] delimiter)
        {
            // Does not chain to a path constructor, so DataPath is empty and must be set before
            // import.
            __deliminator = delimiter;
        }
        /// <summary>
        /// Instatiate a txt reader class.
        /// </summary>
        /// <param name="txtFilePath">
        /// Path of your plain text file.
        /// </param>
        public TXTIO(string txtFilePath):base(txtFilePath)
        {
            __deliminator = new char[]{ ',' };
            __headlineExists = true;
        }
        /// <summary>
        /// Instatiate a txt reader class.
        /// </summary>
        /// <param name="txtFilePath">
        /// Path of your plain text file.
        /// </param>
        /// <param name="deliminator">
        /// Delimiter in your plain text file.such as ' ' , ','...
        /// </param>
        public TXTIO(string txtFilePath, char[] deliminator):base(txtFilePath)
        {
            __deliminator = deliminator;
            __headlineExists = true;
        }
        /// <summary>
        /// Instatiate a txt reader class.
        /// </summary>
        /// <param name="txtFilePath">
        /// Path of your plain text file.
        /// </param>
        /// <param name="deliminator">
        /// Delimiter in your plain text file.such as ' ' , ','...
        /// </param>
        /// <param name="headline">
        /// Is there a headline in your file? true for yes, false for no.
        /// </param>
        public TXTIO(string txtFilePath,char[] deliminator,bool headline):base(txtFilePath)
        {
            __deliminator = deliminator;
            __headlineExists = headline;
        }

        /// <summary>
        /// Read/import all data from a plain text file to a DataTable object. DataTable object can be accessed by the name of Data. 
        /// </summary>
        public override void import()
        {
            // The reader is closed at the end, so the file can be saved over after the import.
            StreamReader mytxtdata = new StreamReader(this.DataPath);
            string data;
            string[] tempstring;
            if (__headlineExists)
            {
                // An empty file makes ReadLine return null, and Split then throws.
                data = mytxtdata.ReadLine();
                tempstring = data.Split(__deliminator);

                this.Data = new DataTable();

                foreach (string field in tempstring)
                {
                    DataColumn c = new DataColumn();
                    c.Caption = field;
                    // Duplicate or empty header fields make Columns.Add throw, because DataTable
                    // column names must be unique.
                    c.ColumnName = field;

                    this.Data.Columns.Add(c);
                }
                while ((data = mytxtdata.ReadLine()) != null)
                {
                    tempstring = data.Split(__deliminator);
                    DataRow dr = this.Data.NewRow();
                    // Fields beyond the columns, such as the empty one after a trailing delimiter,
                    // are dropped; with fewer fields, the missing cells stay DBNull.
                    for (int i = 0; i < tempstring.Length && i < this.Data.Columns.Count; i++)
                    {
                        dr[i] = tempstring[i];
                    }
                    this.Data.Rows.Add(dr);
                }
            }
            else
            {
                data = mytxtdata.ReadLine();
                // Only the length of the first line matters here; it fixes the column count for
                // the whole file.
                tempstring = new string[(data.Split(__deliminator)).Length];
                this.Data = new DataTable();

                for (int j = 0; j < tempstring.Length; j++)
                {
                    DataColumn c = new DataColumn();
                    c.Caption = "Variable"+j;
                    c.ColumnName ="Variable"+j;
                    this.Data.Columns.Add(c);
                }
                // The first line was already read above, so it becomes the first data row.
                while (data != null)
                {
                    DataRow dr = this.Data.NewRow();
                    tempstring = data.Split(__deliminator);
                    for (int i = 0; i < tempstring.Length && i < this.Data.Columns.Count; i++)
                    {
                        dr[i] = tempstring[i];
                    }
                    this.Data.Rows.Add(dr);
                    data = mytxtdata.ReadLine();
                }
            }
            mytxtdata.Close();
        }

        /// <summary>
        /// Create deliminators to seperate the data in the output file, can be ' ', ','...
        /// </summary>
        public char[] deliminator
        {
            get
            {
                return __deliminator;
            }
            set
            {
                __deliminator = value;
            }
        }
        /// <summary>
        /// Save the DataTable object to a plain text file.
        /// </summary>
        public override void save()
        {
            FileStream fs = new FileStream(this.SavePath, FileMode.Create, FileAccess.Write);

            // UTF-8 with its byte order mark, which import reads back, so non-ASCII text
            // round-trips.
            StreamWriter mystreamwriter = new StreamWriter(fs, System.Text.Encoding.UTF8);
            // Only the first delimiter character is written, so a multi-character delimiter set
            // reads back as expected only if it contains that character. With no delimiter a
            // space is written, as import then splits on whitespace.
            string separator = (deliminator != null && deliminator.Length > 0) ? deliminator[0].ToString() : " ";
            //写入表头
            string strline = "";
            for (int i = 0; i < this.Data.Columns.Count; i++)
            {
                strline = strline + this.Data.Columns[i].ColumnName;
                if (i < Data.Columns.Count - 1) strline = strline + separator; 
            }
            mystreamwriter.WriteLine(strline);

            //写入表中数据
            for (int k = 0; k < this.Data.Rows.Count; k++)
            {
                strline = "";
                for (int j = 0; j < Data.Columns.Count; j++)
                {
                    // Values are written as they are, with no quoting, so a value that contains
                    // the separator splits into extra fields when read back.
                    strline = strline + Data.Rows[k][j].ToString();
                    if (j < Data.Columns.Count - 1) strline = strline + separator;
                }
                mystreamwriter.WriteLine(strline);
            }

            // Closing the writer flushes its buffer, and it must run before fs.Close or the last
            // lines are lost; an exception earlier leaves both streams open.
            mystreamwriter.Close();
            fs.Close();
        }
    }
}
