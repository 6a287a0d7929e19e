namespace BodyMarker.Application.Aggregates.ScanAnalysisAggregate.ScanAnalysis.DTOs
{
    /// <summary>
    /// A scan analysis as it is returned to callers.
    /// </summary>
    public class ScanAnalysisResponse
    {
        public long Id { get; set; }
        public long ScanId { get; set; }
        public long UserId { get; set; }
    }
}
