using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ObreLia.Migrations
{
    public partial class _15may
    {
        /// <summary>The migration has no steps: its table stays empty.</summary>
        private static void FillMigrationStateTable()
        {
            // A zero-length array rather than null, so reading its Length or looping over it
            // works.
            stateTable = new nint[0];
        }

        /// <summary>
        /// Creates six tables with no foreign keys between them, then seeds the fixed
        /// classifications; each Id is an SQLite autoincrement key.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both timestamps are non-nullable here, so every insert must supply them; the
            // matching model properties are non-nullable DateTime.
            migrationBuilder.CreateTable(
                name: "ActiveApplications",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    ExeName = table.Column<string>(nullable: true),
                    RecordTs = table.Column<DateTime>(nullable: false),
                    RoundedRecordTs = table.Column<DateTime>(nullable: false),
                    ProductivityClassification = table.Column<string>(nullable: true),
                    CategoryClassificationByUser = table.Column<string>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_ActiveApplications", x => x.Id));

            // Unlike ActiveApplications, both timestamps here accept null.
            migrationBuilder.CreateTable(
                name: "TaskbarCounts",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    AppInTaskbarCount = table.Column<int>(nullable: false),
                    AppInTaskbarUniqueCount = table.Column<int>(nullable: false),
                    RecordTs = table.Column<DateTime>(nullable: true),
                    RoundedRecordTs = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_TaskbarCounts", x => x.Id));

            // IgnoreThisApp is a nullable bool, so rows can hold true, false or null.
            migrationBuilder.CreateTable(
                name: "ExeDetails",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    ExeName = table.Column<string>(nullable: true),
                    IgnoreThisApp = table.Column<bool>(nullable: true),
                    ProductivityClassification = table.Column<string>(nullable: true),
                    CategoryClassificationByUser = table.Column<string>(nullable: true),
                    CustomName = table.Column<string>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_ExeDetails", x => x.Id));

            // Nine columns in the same order as the UserSettingsRow values; only
            // ClubSameNameApplications and LoggedUserEmail accept null.
            migrationBuilder.CreateTable(
                name: "LoggedUsers",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    MaxApplicationCount = table.Column<int>(nullable: false),
                    ClubSameNameApplications = table.Column<bool>(nullable: true),
                    ProductivityPercentMinLimit = table.Column<int>(nullable: false),
                    MinTotHrPerDayLimit = table.Column<int>(nullable: false),
                    FlashMotivational = table.Column<bool>(nullable: false),
                    LoggedUserEmail = table.Column<string>(nullable: true),
                    MinTotalHrPerWeekLimit = table.Column<int>(nullable: false),
                    MinTotalHrPerMonthLimit = table.Column<int>(nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_LoggedUsers", x => x.Id));

            // The 50-character, non-null limit matches the attributes on the model; change both
            // together.
            migrationBuilder.CreateTable(
                name: "CategoryClassificationByUsers",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    CategoryClassification = table.Column<string>(maxLength: 50, nullable: false),
                    RoundedRecordTs = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_CategoryClassificationByUsers", x => x.Id));

            migrationBuilder.CreateTable(
                name: "ProductivityClassificationHardCodeds",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    ProductivityClassification = table.Column<string>(nullable: true),
                    RecordTs = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_ProductivityClassificationHardCodeds", x => x.Id));

            // Explicit Ids 1 to 4, with RecordTs left null. With AUTOINCREMENT, later rows get Ids
            // above the largest ever used, so they cannot collide with these.
            migrationBuilder.InsertData(
                table: "ProductivityClassificationHardCodeds",
                columns: new[] { "Id", "ProductivityClassification" },
                values: new object[,]
                {
                    { 1, "Highly-productive" },
                    { 2, "Moderately-productive" },
                    { 3, "Unproductive" },
                    { 4, "Personal" }
                });
        }

        /// <summary>
        /// No foreign keys link the tables, so drop order is free; all rows, including the seeded
        /// ones, are lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            foreach (var table in new[] { "ActiveApplications", "TaskbarCounts", "ExeDetails", "LoggedUsers", "CategoryClassificationByUsers", "ProductivityClassificationHardCodeds" })
            {
                migrationBuilder.DropTable(name: table);
            }
        }
    }
}
