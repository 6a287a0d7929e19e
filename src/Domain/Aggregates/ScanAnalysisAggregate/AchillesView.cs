using API.Domain.Contracts.Base;

namespace BodyMarker.Domain.Aggregates.ScanAnalysisAggregate
{
    /// <summary>
    /// The achilles view of a scan analysis.
    /// </summary>
    public class AchillesView : BaseEntity<long>
    {
        public long ScanAnalysisId { get; set; }
    }
}
