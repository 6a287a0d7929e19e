/*
 * Checks in PostgreSQL's information_schema that each mapped table exists in exactly the schema
 * SchemaConfig gives it.
 */
using BodyMarker.Infrastructure.Configuration.BaseConfig;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace BodyMarker.Tests
{
    public class SchemaTests
    {
        [Fact]
        public void Each_table_stands_in_the_schema_SchemaConfig_names()
        {
            using var context = TestDatabase.NewContext();
            foreach (var (table, schema) in new[]
            {
                ("ScanAnalysis", SchemaConfig.ScanAnalysis), ("AnteriorView", SchemaConfig.AnteriorView),
                ("PosteriorView", SchemaConfig.PosteriorView), ("LateralView", SchemaConfig.LateralView),
                ("KneeView", SchemaConfig.KneeView), ("AchillesView", SchemaConfig.AchillesView),
            })
            {
                // The interpolated table name is sent as a parameter. The column is aliased Value
                // because SqlQuery of a scalar type reads a column of that name.
                var schemas = context.Database.SqlQuery<string>(
                    $"SELECT table_schema AS \"Value\" FROM information_schema.tables WHERE table_name = {table}").ToList();
                // A copy of the table in a second schema makes this fail.
                Assert.Equal(new[] { schema }, schemas);
            }
        }
    }
}
