/*
 * Loads a comma-separated text file into the inherited Data table and writes that table back out
 * as comma-separated text. import reads from DataPath and save writes to SavePath, both held by
 * the DataIO base. The header flag set at construction decides whether import treats the first
 * line as column names or as data. Fields are split at every comma, with no handling of quotes.
 */
using System;
using System.Text;
using System.Data;
using System.IO;

namespace PRINORIA.DataIO
{
    public class CSVIO : DataIO
    {
        #region Constructor
        public CSVIO() : base()
        {
            __headLine = true;
        }

        public CSVIO (string filepath) : base(filepath)
        {
            __headLine = true;
        }

        public CSVIO (string filepath,bool headline) : base(filepath)
        {
            __headLine = headline;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// The first line fixes the column count for the whole table. Every later line must have at
        /// least that many fields, and any extra fields are dropped. The file must hold at least
        /// one line, since that first line is split without a null check.
        /// </summary>
        public override void import()
        {
            int colCount = 0;
            DataColumn column;
            DataRow row;
            string strStreamReader = "";
            string[] strsplit;
            if (__headLine)
            {
                StreamReader reader = new StreamReader(DataPath);
                strStreamReader = reader.ReadLine(); //read the first line to build the title of data table
                strsplit = strStreamReader.Split(',');
                colCount = strsplit.Length;
                Data = new DataTable();
                for (int i = 0; i < strsplit.Length; i++)
                {
                    // Columns made this way keep DataColumn's default String type, so every value
                    // is stored as text.
                    column = new DataColumn(strsplit[i]);
                    Data.Columns.Add(column);
                }
                // Reading picks up after the header, so the header never becomes a data row.
                while ((strStreamReader = reader.ReadLine()) != null)
                {
                    strsplit = strStreamReader.Split(',');
                    row = Data.NewRow();
                    for (int i = 0; i < colCount; i++)
                        row[i] = strsplit[i];
                    Data.Rows.Add(row);
                }
                reader.Close();
            }
            else // no headline
            {
                StreamReader reader = new StreamReader(DataPath);
                // This first line is used twice: here to count the columns, and then as the first
                // data row.
                strStreamReader = reader.ReadLine(); //read the first line to count the columns
                strsplit = strStreamReader.Split(',');
                colCount = strsplit.Length;
                Data = new DataTable();
                for (int i = 0; i < strsplit.Length; i++)
                {
                    column = new DataColumn("Variable"+i);
                    Data.Columns.Add(column);
                }
                // The loop is entered with the first line already read, so that line becomes row
                // 0. Example: a first line of 1,2,3 gives columns Variable0, Variable1 and
                // Variable2, and a first row of 1, 2 and 3.
                while(strStreamReader != null)
                {
                    strsplit = strStreamReader.Split(',');
                    row = Data.NewRow();
                    for (int i = 0; i < colCount; i++)
                        row[i] = strsplit[i];
                    Data.Rows.Add(row);
                    strStreamReader = reader.ReadLine();
                }
                reader.Close();
            }
        }

        /// <summary>
        /// A header line is always written, so a table read without one gains a
        /// Variable0,Variable1,... line on save. Values are not quoted, and the file is overwritten
        /// in UTF-8 with its byte order mark, which import reads back.
        /// </summary>
        public override void save()
        {
            FileStream fileStream = new FileStream(SavePath, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fileStream, System.Text.Encoding.UTF8);
            string data = "";
            for (int j = 0; j < Data.Columns.Count; ++j)
            {
                data += Data.Columns[j].ColumnName;
                if (j < Data.Columns.Count - 1)
                    data += ",";
            }
            sw.WriteLine(data);
            for (int i = 0; i < Data.Rows.Count; ++i)
            {
                data = "";
                for (int j = 0; j < Data.Columns.Count; ++j)
                {
                    // A DBNull cell prints as an empty string, so it is read back as an empty
                    // field.
                    data += Data.Rows[i][j].ToString();
                    if (j < Data.Columns.Count - 1)
                        data += ",";
                }
                sw.WriteLine(data);
            }
            sw.Close();
            fileStream.Close();
        }
        #endregion

        #region Data Member
        /// <summary>
        /// Chosen at construction, and true in the two shorter constructors. It tells import
        /// whether the first line names the columns.
        /// </summary>
        private bool __headLine;
        #endregion
    }
}
