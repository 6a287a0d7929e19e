using API.Domain.Contracts.Base;

namespace BodyMarker.Domain.Aggregates.ScanAnalysisAggregate
{
    /// <summary>
    /// The knee view of a scan analysis.
    /// </summary>
    public class KneeView : BaseEntity<long>
    {
        public long ScanAnalysisId { get; set; }
    }
}
