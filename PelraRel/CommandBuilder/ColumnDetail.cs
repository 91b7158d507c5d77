/*
 * Holds the name, SQL Server data type, size, precision and scale of one column. The values are
 * set once through the public constructor and read back through getter-only properties, so an
 * instance cannot change after it is built.
 */
using System.Data;

namespace CommandBuilder
{
    class ColumnDetail
    {
        string _columnName;
        SqlDbType _type;
        int _columnSize;
        byte _precision;
        byte _scale;

        /// <summary>
        /// Being private, this constructor keeps other classes from creating an instance without
        /// values.
        /// </summary>
        ColumnDetail() { }

        public ColumnDetail(string columnName, SqlDbType type,
           int columnSize, short precision, short scale)
        {
            _columnName = columnName;
            _type = type;
            _columnSize = columnSize;
            // Precision and scale arrive as short but are stored as byte. In an unchecked context
            // a value outside 0 to 255 wraps, so 300 would become 44.
            _precision = (byte)precision;
            _scale = (byte)scale;
        }
        
        public string ColumnName
        {
            get
            {
                return _columnName;
            }
        }
        
        public SqlDbType DataType
        {
            get
            {
                return _type;
            }
        }
        
        public int ColumnSize
        {
            get
            {
                return _columnSize;
            }
        }
        
        public byte Scale
        {
            get
            {
                return _scale;
            }
        }
        
        public byte Precision
        {
            get
            {
                return _precision;
            }
        }
    }
}
