using API.Domain.Contracts.Base;

namespace BodyMarker.Domain.Aggregates.ScanAnalysisAggregate
{
    /// <summary>
    /// The posterior view of a scan analysis.
    /// </summary>
    public class PosteriorView : BaseEntity<long>
    {
        public long ScanAnalysisId { get; set; }
    }
}
