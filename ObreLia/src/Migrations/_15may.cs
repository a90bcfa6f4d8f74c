/*
 * Registers an Entity Framework Core migration for NirvanaDbContext under its migration id; its
 * static constructor calls FillMigrationStateTable once, before the type is first used.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ObreLia.EF;

#nullable disable

namespace ObreLia.Migrations
{
    [DbContext(typeof(NirvanaDbContext))]
    [Migration("20240515055312_15may")]
    public partial class _15may : Migration
    {
        private static nint[] stateTable;
        static _15may()
        {
            FillMigrationStateTable();
        }
    }
}
