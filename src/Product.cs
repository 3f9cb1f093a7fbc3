/*
 * Maps rows of the "product" table in an Access .mdb file to Product objects, and inserts,
 * updates, deletes and lists those rows over OLE DB. Each database method opens its own connection
 * from constr, runs one statement and closes the connection before returning, so calls need no
 * order and share no open state. Writes return true when the statement affected at least one row.
 * GetAll rebuilds Product objects through the five-argument constructor, and Update(int, int)
 * writes the same numberGoGo column that GetAll reads back into NumberGoGo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

namespace toolGuanJia01
{
    class Product
    {
        /// <summary>
        /// 产品ID
        /// </summary>
		private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
		private string _Cname;
        public string Cname
        {
            get { return _Cname; }
            set { _Cname = value; }
        }

        /// <summary>
        /// 产品库存
        /// </summary>
		private int _Number1;
        public int Number1
        {
            get { return _Number1; }
            set { _Number1 = value; }
        }

        /// <summary>
        /// 产品进库
        /// </summary>
		private int _NumberGoGo;
        public int NumberGoGo
        {
            get { return _NumberGoGo; }
            set { _NumberGoGo = value; }
        }

        /// <summary>
        /// 产品新库存
        /// </summary>
		private int _Number2;
        public int Number2
        {
            get { return _Number2; }
            set { _Number2 = value; }
        }

        /// <summary>
        /// 产品出量
        /// </summary>
		private int _NumberShouChu;
        public int NumberShouChu
        {
            get { return _NumberShouChu; }
            set { _NumberShouChu = value; }
        }

        /// <summary>
        /// 产品成本价
        /// </summary>
		private decimal _Price;
        public decimal Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        /// <summary>
        /// 产品售价
        /// </summary>
		private decimal _SunDanXiang;
        public decimal SunDanXiang
        {
            get { return _SunDanXiang; }
            set { _SunDanXiang = value; }
        }

        /// <summary>
        /// 大类ID
        /// </summary>
		private int _C_id;
        public int C_id
        {
            get { return _C_id; }
            set { _C_id = value; }
        }

        #region 无参构造函数

        public Product()
        { }

        #endregion

        /// <summary>
        /// Built when each instance is created, from the process's current working directory rather
        /// than the executable's folder, so the data\OneDb2.mdb file must be found relative to
        /// wherever the program was started.
        /// </summary>
        private string constr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Directory.GetCurrentDirectory() + "\\data\\OneDb2.mdb;Jet OLEDB:Database Password=" + "<database-password>";

        #region 有参构造函数

        /// <summary>
        /// Only these five fields are set; Number1, Number2, NumberShouChu and SunDanXiang keep
        /// their default 0.
        /// </summary>
        public Product(int _id, string _n1, int _numGoGo, decimal _p1, int _c_id)
        {
            Id = _id;
            Cname = _n1;
            NumberGoGo = _numGoGo;
            Price = _p1;
            C_id = _c_id;
        }

        #endregion

        #region 增加到数据库DB
        /// <summary>
        /// 
        /// </summary>
        /// <returns>布尔值是否保存成功</returns>
        public bool Add(string _n, decimal _p,int _c_id)
        {
            using (OleDbConnection conn = new OleDbConnection(constr))
            {
                // Price is formatted with the invariant culture so the decimal separator is always
                // '.', e.g. 12.5 stays "12.5" instead of becoming "12,5" under a comma locale,
                // which would read as an extra value in the VALUES list.
                string sqlC = "insert into product(cname,price,c_id) values(?," + _p.ToString(CultureInfo.InvariantCulture) + "," + _c_id + ")";
                OleDbCommand command = new OleDbCommand(sqlC, conn);
                // OLE DB binds '?' placeholders by position, not by name, so the "@cname" label
                // has no effect; a null name is stored as an empty string.
                command.Parameters.AddWithValue("@cname", _n ?? string.Empty);
                conn.Open();
                // Errors from opening the file or running the statement are not caught here and
                // propagate to the caller.
                int resultNum = command.ExecuteNonQuery();
                if (resultNum > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region 更新数据
        public bool Update( int _id,string _n, decimal _p,int _c_id)
        {
            using (OleDbConnection conn = new OleDbConnection(constr))
            {
                // Returns false, without raising an error, when no row has the given id.
                string sqlC = "UPDATE product SET cname = ?,price =" + _p.ToString(CultureInfo.InvariantCulture) + ",c_id = " + _c_id + "  WHERE id=" + _id + "";
                OleDbCommand command = new OleDbCommand(sqlC, conn);
                command.Parameters.AddWithValue("@cname", _n ?? string.Empty);
                conn.Open();
                int resultNum = command.ExecuteNonQuery();
                if (resultNum > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Changes only numberGoGo for one row and leaves the name, price and category untouched.
        /// </summary>
        public bool Update(int _id, int _ngg)
        {
            using (OleDbConnection conn = new OleDbConnection(constr))
            {
                string sqlC = "UPDATE product SET numberGoGo = " + _ngg + "  WHERE id=" + _id + "";
                OleDbCommand command = new OleDbCommand(sqlC, conn);
                conn.Open();
                int resultNum = command.ExecuteNonQuery();
                if (resultNum > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除单个条目数据
        /// </summary>
        /// <param name="_id">传入的条目ID</param>
        /// <returns>布尔值，传出是否删除成功</returns>
        public bool Remove(int _id)
        {
            using (OleDbConnection conn = new OleDbConnection(constr))
            {
                // Returns false when no row matches the id.
                string sqlC = "delete from product WHERE id=" + _id;
                OleDbCommand command = new OleDbCommand(sqlC, conn);
                conn.Open();
                int resultNum = command.ExecuteNonQuery();
                if (resultNum > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
        #region 获取所有产品数据
        /// <summary>
        /// 获取所有产品数据，按大类ID排序
        /// </summary>
        /// <returns>Dictionary<int, Product></returns>
        public Dictionary<int, Product> GetAll()
        {
            Dictionary<int, Product> products = new Dictionary<int, Product>();
            using (OleDbConnection conn = new OleDbConnection(constr))
            {
                // The rows come back sorted by c_id.
                string sql = "select * from product order by c_id asc";
                OleDbCommand command = new OleDbCommand(sql, conn);
                conn.Open();
                // CloseConnection makes closing the reader also close conn; the using block
                // disposes the connection either way.
                OleDbDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection);
                while (dr.Read())
                {
                    // Convert.ToInt32 and Convert.ToDecimal throw on a DBNull value, so a row with
                    // a null numberGoGo, price or c_id stops the whole load, while a null cname
                    // becomes an empty string.
                    Product product = new Product(Convert.ToInt32(dr["id"]),
                        Convert.ToString(dr["cname"]),
                        Convert.ToInt32(dr["numberGoGo"]),
                        Convert.ToDecimal(dr["price"]),
                        Convert.ToInt32(dr["c_id"])
                        );

                    // Dictionary.Add throws ArgumentException if two rows share an id, which ends
                    // the load without returning any results.
                    products.Add(Convert.ToInt32(dr["id"]), product);
                }
                dr.Close();
            }
            return products;
        }
        #endregion

    }
}
