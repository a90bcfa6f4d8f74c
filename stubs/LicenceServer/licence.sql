-- Stand-in for the licence server: the tables that ModelObreLia's myDbContext reads, and no subscription,
-- so it never answers paiduser. Create it with: sqlite3 licence.db < stubs/LicenceServer/licence.sql

CREATE TABLE "KANirvana_PaddleSubscriptions" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_KANirvana_PaddleSubscriptions" PRIMARY KEY,
    "notification_id" TEXT NOT NULL,
    "CustomerEmail" TEXT NOT NULL,
    "CustomerId" TEXT NOT NULL,
    "SubscriptionId" TEXT NOT NULL,
    "ProductId" TEXT NOT NULL,
    "ProductName" TEXT NOT NULL,
    "ProductTrialDays" INTEGER NULL,
    "ProductAmount" INTEGER NOT NULL,
    "currency_code" TEXT NOT NULL,
    "MonthlyYearlyOnetime" TEXT NOT NULL,
    "SubsCreateTs" TEXT NOT NULL,
    "SubsDeleteTs" TEXT NULL,
    "SubsCreateTsLocal" TEXT NOT NULL,
    "SubsDeleteTsLocal" TEXT NULL,
    "License" TEXT NULL,
    "MacId" TEXT NULL,
    "MacIdRegTs" TEXT NULL,
    "IdTsLocal" TEXT NOT NULL,
    "IsUserProMember" INTEGER NULL,
    "IsTrialPerodOn" INTEGER NULL,
    "SubsStatus" TEXT NULL,
    "CustomData_ProductType" TEXT NULL,
    "CustomData_LicenseType" TEXT NULL
);

CREATE TABLE "KANirvana_Subscriptions" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_KANirvana_Subscriptions" PRIMARY KEY,
    "MacId" TEXT NULL,
    "LicenseId" TEXT NULL,
    "ProTrialExpired" TEXT NOT NULL,
    "CustomerEmail" TEXT NOT NULL,
    "CustomerId" TEXT NOT NULL,
    "CustomerName" TEXT NULL,
    "ProductId" TEXT NOT NULL,
    "ProductPrice" INTEGER NOT NULL,
    "ProductName" TEXT NOT NULL,
    "CreateNotificationType" TEXT NOT NULL,
    "CreateNotificationID" TEXT NOT NULL,
    "CreateTsUtc" TEXT NOT NULL,
    "LastUpdateNotificationType" TEXT NULL,
    "LastUpdateNotificationID" TEXT NULL,
    "LastUpdateTsUtc" TEXT NULL,
    "MonthlyYearlyOnetime" TEXT NOT NULL,
    "CustomData_ProductType" TEXT NULL,
    "CustomData_LicenseType" TEXT NULL
);

CREATE TABLE "KANirvana_UsageRegistrations" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_KANirvana_UsageRegistrations" PRIMARY KEY,
    "CreateTsUtc" TEXT NOT NULL,
    "LastUseTsUtc" TEXT NOT NULL,
    "MacId" TEXT NULL,
    "ProductName" TEXT NULL,
    "ProTrialExpired" TEXT NULL,
    "License" TEXT NULL,
    "CustomData_ProductType" TEXT NULL,
    "CustomData_LicenseType" TEXT NULL
);

CREATE UNIQUE INDEX "IX_KANirvana_Subscriptions_MacId_CustomData_ProductType" ON "KANirvana_Subscriptions" ("MacId", "CustomData_ProductType");

CREATE UNIQUE INDEX "IX_KANirvana_UsageRegistrations_MacId_CustomData_ProductType" ON "KANirvana_UsageRegistrations" ("MacId", "CustomData_ProductType");

