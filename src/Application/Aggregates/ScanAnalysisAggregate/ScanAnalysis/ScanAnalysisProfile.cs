using AutoMapper;
using BodyMarker.Application.Aggregates.ScanAnalysisAggregate.ScanAnalysis.DTOs;

namespace BodyMarker.Application.Aggregates.ScanAnalysisAggregate.ScanAnalysis
{
    /// <summary>
    /// Maps a scan analysis to its response; ScanAnalysisRepository projects through it.
    /// </summary>
    public class ScanAnalysisProfile : Profile
    {
        public ScanAnalysisProfile()
        {
            CreateMap<Domain.Aggregates.ScanAnalysisAggregate.ScanAnalysis, ScanAnalysisResponse>();
        }
    }
}
