using System.Collections.Generic;

namespace GALREVAN.Metadata.Models.Query
{
    /// <summary>
    /// Fields shared by the repository queries that search text and filter on metadata fields.
    /// </summary>
    public class MetadataQueryModel
    {
        public string[] ListTextSearch { get; set; }
        public List<MetadataFilterQuery> MetaDataQueries { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// A group of filters joined by CombineOperators; LinkCombineOperators joins it to the other groups.
    /// </summary>
    public class MetadataFilterQuery
    {
        public string CombineOperators { get; set; }
        public string LinkCombineOperators { get; set; }
        public List<MetadataFilterObject> Filters { get; set; }
    }

    /// <summary>
    /// One metadata field and the comparisons its value must meet.
    /// </summary>
    public class MetadataFilterObject
    {
        public string FieldName { get; set; }
        public string LinkCombineOperators { get; set; }
        public List<CompareModel> Compare { get; set; }
    }

    public class CompareModel
    {
        public string FieldValues { get; set; }
        public string FieldOperator { get; set; }
        public string DataType { get; set; }
    }
}

namespace GALREVAN.Metadata.Models.Constant
{
    public static class LogicalOperatorsConstant
    {
        public const string AND = "AND";
    }

    public static class ComparisonOperatorsConstant
    {
        public const string EQ = "EQ";
        public const string GE = "GE";
        public const string LE = "LE";
    }
}
