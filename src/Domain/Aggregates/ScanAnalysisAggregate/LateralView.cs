using API.Domain.Contracts.Base;

namespace BodyMarker.Domain.Aggregates.ScanAnalysisAggregate
{
    /// <summary>
    /// The lateral view of a scan analysis.
    /// </summary>
    public class LateralView : BaseEntity<long>
    {
        public long ScanAnalysisId { get; set; }
    }
}
