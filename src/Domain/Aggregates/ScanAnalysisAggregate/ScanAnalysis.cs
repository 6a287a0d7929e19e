using API.Domain.Contracts.Base;

namespace BodyMarker.Domain.Aggregates.ScanAnalysisAggregate
{
    /// <summary>
    /// One user's analysis of one body scan; the views refer to it by its id.
    /// </summary>
    public class ScanAnalysis : BaseEntity<long>
    {
        public long ScanId { get; set; }
        public long UserId { get; set; }
    }
}
