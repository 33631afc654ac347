namespace Agent.Models
{
    /// <summary>
    /// A drug of the DRUG table
    /// </summary>
    public class MasterDrug
    {
        public int ID { get; set; }
        public string DrugCode { get; set; }
        public string DrugName { get; set; }
        public string Strength { get; set; }
        public string AUSTR { get; set; }
        public string Barcode { get; set; }
    }

    /// <summary>
    /// A script, whose drug is looked up by AUSTR or barcode
    /// </summary>
    public class Script
    {
        public string AUSTR { get; set; }
        public string Barcode { get; set; }
    }
}
