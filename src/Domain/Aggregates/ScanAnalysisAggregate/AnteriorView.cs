using API.Domain.Contracts.Base;

namespace BodyMarker.Domain.Aggregates.ScanAnalysisAggregate
{
    /// <summary>
    /// The anterior view of a scan analysis.
    /// </summary>
    public class AnteriorView : BaseEntity<long>
    {
        public long ScanAnalysisId { get; set; }
    }
}
