/*
 * Reads scan analyses either as ScanAnalysisResponse DTOs projected by AutoMapper inside the query
 * or as the domain entity itself. Lookups go by analysis Id or by the scan and user pair, and the
 * existence check uses that same pair filter.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using BodyMarker.Application.Aggregates.ScanAnalysisAggregate.ScanAnalysis.DTOs;
using BodyMarker.Application.Contracts;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Configuration.BaseConfig;
using BodyMarker.Infrastructure.Repositories.Base;
using Microsoft.EntityFrameworkCore;

namespace BodyMarker.Infrastructure.Repositories.ScanAnalysis
{
    public sealed class ScanAnalysisRepository : GenericRepository<Domain.Aggregates.ScanAnalysisAggregate.ScanAnalysis>,
        IScanAnalysisRepository
    {
        private IMapper _mapper;
        private readonly BodyMarkerDbContext _dbContext;
        public ScanAnalysisRepository(BodyMarkerDbContext dbContext, IMapper mapper) : base(dbContext)
        {
            _mapper = mapper;
            _dbContext = dbContext;
        }

     
        /// <summary>
        /// ProjectTo makes the AutoMapper mapping part of the database query, so only the columns
        /// the DTO needs are selected. Returns null when the Id is unknown.
        /// </summary>
        public async Task<ScanAnalysisResponse> Get(long id, CancellationToken cancellationToken)
        {
            var scanAnalysisResponse=
                await _dbContext.ScanAnalysis.Where(s=>s.Id==id)
                .ProjectTo<ScanAnalysisResponse>(_mapper.ConfigurationProvider)
                .FirstOrDefaultAsync(cancellationToken);
            return scanAnalysisResponse;
        }

        /// <summary>
        /// Uses the same Id filter as Get but returns the entity without projection, or null when
        /// it is absent.
        /// </summary>
        public async Task<Domain.Aggregates.ScanAnalysisAggregate.ScanAnalysis> GetEntity(long id, CancellationToken cancellationToken)
        {
            var scanAnalysis =
                await _dbContext.ScanAnalysis.Where(s=>s.Id==id)
                    .FirstOrDefaultAsync(cancellationToken);
            return scanAnalysis;
        }

        /// <summary>
        /// Both scanId and userId must match, so a scan that belongs to another user yields null.
        /// </summary>
        public async Task<ScanAnalysisResponse> Get(long scanId, long userId, CancellationToken cancellationToken)
        {
            var scanAnalysisResponse=
                await _dbContext.ScanAnalysis.Where(s=>s.ScanId==scanId && s.UserId==userId)
                .ProjectTo<ScanAnalysisResponse>(_mapper.ConfigurationProvider)
                .FirstOrDefaultAsync(cancellationToken);
            return scanAnalysisResponse;
        }

        /// <summary>
        /// Uses the same scanId and userId filter as the overload above but loads no data.
        /// </summary>
        public async Task<bool> IsExist(long scanId, long userId,CancellationToken cancellationToken)
        {
            var isExist= await _dbContext.ScanAnalysis.AnyAsync(s => s.ScanId == scanId&& s.UserId==userId, cancellationToken);
            return isExist;
        }
    }
}
