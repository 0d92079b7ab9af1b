using System;
using System.Data;
using Server.DAL;

namespace Server.BLL
{
	/// <summary>
	/// 通用查询类
	/// </summary>
	public class CommonService
	{
		private readonly CommonQueryDal dal=new CommonQueryDal();
		public CommonService()
        {} 

		#region  BasicMethod
        /// <summary>
        /// 查询记录<param name="querySql">查询SQL</param>
        /// </summary>
        /// <example>返回指定表数据集
        /// Query("select * from tableName")</example>
        public DataSet Query(string querySql, int pageSize, int pageNo, ref int totalNum)
        {
            // The DAL expects pageSize and pageNo before the SQL; the total row count comes back
            // through totalNum.
            return dal.GetRecords(pageSize, pageNo, querySql, ref totalNum);
        }

        /// <summary>
        /// 获得系统当前时间
        /// </summary>
        /// <returns>时间字符串</returns>
        public String GetSysDT(ref DateTime out_date)
        {
            // out_date is passed by ref, so the DAL can set the caller's time as well as return
            // the string.
            return dal.GetSysDT(ref out_date);
        }

        /// <summary>
        /// 取得序列号
        /// </summary>
        /// <param name="seqName">in,序列名称【默认：seqDefaultName】</param>
        /// <param name="seqValue">out，序列值</param>
        /// <returns>false失败，true成功</returns>
        public bool getSequence(string seqName, ref int seqValue)
        {
            return dal.getSequence(seqName, ref seqValue);
        }

        /// <summary>
        /// 取得系统时间去到毫秒
        /// </summary>
        /// <returns>如果失败返回空字符串</returns>
        public String getPreciSionTime()
        {
            return dal.getPreciSionTime();
        }

        /// <summary>
        /// 获取记录
        /// </summary>
        public DataSet GetRecords(int pageNo, string querySql, ref int totalNum)
        {
            // Page size is fixed at 10 here; use the overload that takes pageSize for any other
            // size.
            return dal.GetRecords(10, pageNo, querySql, ref totalNum);
        }

        /// <summary>
        /// 获取记录
        /// </summary>
        public DataSet GetRecords(int pageSize, int pageNo, string querySql, ref int totalNum)
        {
            return dal.GetRecords(pageSize, pageNo, querySql, ref totalNum);
        }


        /// <summary>
        /// 取得流水号
        /// </summary>
        /// <param name="tableName">获取流水号的表名</param>
        /// <param name="isDate">在流水号中是否包含日期,用0或1表示；为1表示含日期；为0表示不含日期</param>
        /// <param name="lsLength">流水号去掉日期（含1位分隔符）后的位数</param>
        /// <param name="lsNumber">计划返回的流水号（这是返回值）</param>
        public void GetLSH(string tableName, int isDate, int lsLength, ref string lsNumber)
        {
            // Returns nothing; the generated number reaches the caller only through lsNumber.
            dal.GetLSH(tableName, isDate, lsLength, ref lsNumber);
        }

        /// <summary>
        /// 核对登陆人用户
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="uIdentity">用户密码</param>
        /// <param name="uSeed">用户随机数key，新增参数</param>
        /// <returns>true通过false不通过</returns>
        public bool CheckCredentails(string userName, string uIdentity, string uSeed)
        {
           // uSeed is passed along with the password, and the DAL alone decides the result.
           return dal.CheckCredentails(userName,uIdentity,uSeed);
        }

        #endregion  BasicMethod
    }
}
