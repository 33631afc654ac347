using System;
using System.Text;
using System.Data.OleDb;
using Agent.Models;
using Agent.Utility;
using log = NLog.LogManager;
using NLog;

namespace Agent.DL
{
    /// <summary>
    /// This class is the DAL class for Importing Practi drug 
    /// </summary>
    public class PractiDrugStore : ObjectStore
    {
        private static Logger logger = log.GetCurrentClassLogger();

        public PractiDrugStore(string connectionString, string dbfExportFolder)
            : base(connectionString, dbfExportFolder)
        {
            logger.Debug("init PractiDrugStore");
        }

        /// <summary>
        /// We do not create table for the Practi drug table
        /// </summary>
        public override DLResponse CreateTable()
        {
            return new DLResponse(); 
        }

        /// <summary>
        /// We do not Truncate the Practi drug table
        /// </summary>
        public override DLResponse TruncateTable()
        {
            return new DLResponse();
        }

        /// <summary>
        /// Find Drug by Code, If not found, return Null
        /// </summary>
        public MasterDrug FindDrug(Script script)
        {
            logger.Debug("enter  PractiDrugStore.FindDrug");

            MasterDrug md = null;
            if (string.IsNullOrEmpty(script.AUSTR) && string.IsNullOrEmpty(script.Barcode) )
            {
                return md;
            }
            // A non-empty barcode alone is not enough: lookup needs an AUSTR of at least 3
            // characters after trimming, so barcode-only scripts always return null.
            if(script.AUSTR == null || script.AUSTR.Trim().Length < 3)
            {
                return md;
            }


            try
            {
                // Rows with an AUSTR or APNCODE of length 1 or less are excluded, so blank or
                // single-character codes never match. OLE DB binds the two ? markers by position,
                // so the parameter order below must stay AUSTR then APNCODE.
                string sql = @"SELECT DRUGID, CODE, DNAME, STRENGTH, AUSTR, APNCODE FROM DRUG WHERE 
LEN(AUSTR)>1 AND LEN(APNCODE)>1 AND (AUSTR = ? OR APNCODE = ?) ";

                cmdInsert.CommandText = sql;
                cmdInsert.Parameters.Clear();
                cmdInsert.Parameters.AddWithValue("@austr", Toolkit.Trim(script.AUSTR) ?? string.Empty);
                // A null barcode is sent as an empty string, which cannot match because of the
                // LEN(APNCODE)>1 filter.
                cmdInsert.Parameters.AddWithValue("@apncode", Toolkit.Trim(script.Barcode) ?? string.Empty);

                using OleDbDataReader dr = cmdInsert.ExecuteReader();

                while (dr.Read())
                {
                    md = new MasterDrug();
                    md.ID = dr.GetInt32(0);
                    if (!dr.IsDBNull(1))
                    {
                        md.DrugCode = dr.GetString(1);
                    }
                    if (!dr.IsDBNull(2))
                    {
                        md.DrugName = dr.GetString(2);
                    }
                    if (!dr.IsDBNull(3))
                    {
                        md.Strength = dr.GetString(3);
                    }
                    if (!dr.IsDBNull(4))
                    {
                        md.AUSTR = dr.GetString(4);
                    }
                    if (!dr.IsDBNull(5))
                    {
                        md.Barcode = dr.GetString(5);
                    }

                    // Only the first matching row is used; any later row matching by the other
                    // identifier is ignored.
                    break;
                }
                dr.Close();
                cmdInsert.Parameters.Clear();
            }
            catch (Exception ex)
            {
                // Query errors are logged and swallowed, so the caller sees null just as for "not
                // found".
                logger.Error(ex.Message);
                md = null;
            }

            return md;
        }


    }
}
