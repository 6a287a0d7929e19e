/*
 * Supplies fixed string names for scan analysis, its reports and five views, each read through a
 * static getter returning one literal.
 */
namespace BodyMarker.Infrastructure.Configuration.BaseConfig
{
    public static class SchemaConfig
    {
        /// <summary>
        /// These are properties rather than const fields, so they cannot serve as switch case
        /// labels or attribute arguments.
        /// </summary>
        public static string ScanAnalysis => "ScanAnalysis";
        public static string ScanAnalysisReport => "Reports";
        public static string AnteriorView => "Anterior";
        public static string PosteriorView => "Posterior";
        public static string LateralView => "Lateral";
        public static string KneeView => "Knees";
        public static string AchillesView => "Achilles";

    }
}
