-- Tables: one per entity class of 004_Entity (columns named as the entities' FileName),
-- then the tables that only the named procedures read.

CREATE TABLE `ActionPlan` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `CustomerId` INT NOT NULL,
  `Name` VARCHAR(255) NULL,
  `ActionTime` DATETIME NOT NULL,
  `ContactWith` INT NULL,
  `ChargePerson` INT NULL,
  `Target` TEXT NULL,
  `ActionWay` INT NULL,
  `ActionType` INT NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ActionRecord` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `CustomerId` INT NOT NULL,
  `ChanceId` INT NULL,
  `ContactWith` INT NOT NULL,
  `ChargePerson` INT NULL,
  `Summary` TEXT NULL,
  `ActionTime` DATETIME NULL,
  `ActionType` INT NULL,
  `ActionWay` INT NULL,
  `Result` INT NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `BussinessChance` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `CustomerId` INT NULL,
  `Code` VARCHAR(255) NULL,
  `Importance` INT NULL,
  `SaleAmount` DECIMAL(18,2) NULL,
  `Phase` INT NULL,
  `Production` INT NULL,
  `HitRate` VARCHAR(255) NULL,
  `StartFrom` DATETIME NULL,
  `PlanToEnd` DATETIME NULL,
  `Salesman` INT NULL,
  `Summary` TEXT NULL,
  `Analysis` TEXT NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `CarePlan` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `CustomerId` INT NOT NULL,
  `Linkman` INT NULL,
  `Linkway` INT NULL,
  `Topic` VARCHAR(255) NULL,
  `PlanStart` DATETIME NOT NULL,
  `ChargePerson` INT NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `City` (
  `serialId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `cityId` VARCHAR(255) NULL,
  `cityName` VARCHAR(255) NULL,
  `cityUpId` VARCHAR(255) NULL,
  `cityUpIdNum` INT NULL,
  `cityPath` VARCHAR(255) NULL,
  `cityType` VARCHAR(255) NULL,
  `cityTypeNum` INT NULL,
  `shortName` VARCHAR(255) NULL,
  `spell` VARCHAR(255) NULL,
  `areaId` VARCHAR(255) NULL,
  `postCode` VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Customer` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Code` VARCHAR(255) NULL,
  `Name` VARCHAR(255) NULL,
  `Address` VARCHAR(255) NULL,
  `Province` VARCHAR(255) NULL,
  `City` VARCHAR(255) NULL,
  `Region` VARCHAR(255) NULL,
  `ParentType` INT NULL,
  `ChildType` INT NULL,
  `Source` INT NULL,
  `Mark` INT NULL,
  `RegisteredCapital` INT NULL,
  `EnglishName` VARCHAR(255) NULL,
  `Loyalty` INT NULL,
  `Telephone` VARCHAR(255) NULL,
  `Mobile` VARCHAR(255) NULL,
  `Fax` VARCHAR(255) NULL,
  `PostCode` VARCHAR(255) NULL,
  `ParentCompany` VARCHAR(255) NULL,
  `Email` VARCHAR(255) NULL,
  `EnterpriseNature` INT NULL,
  `BelongTo` INT NULL,
  `Reputation` INT NULL,
  `Description` TEXT NULL,
  `URL` VARCHAR(255) NULL,
  `ParentIndustry` INT NULL,
  `ChildIndustry` INT NULL,
  `AbbreviatedName` VARCHAR(255) NULL,
  `IsPrivated` TINYINT(1) NULL,
  `SalesMan` INT NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DailyReport` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `userId` INT NULL,
  `Date` DATETIME NULL,
  `TechStudy` TEXT NULL,
  `BizStudy` TEXT NULL,
  `CstDev` TEXT NULL,
  `Suggestion` TEXT NULL,
  `Status` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Dictionary` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `ParentId` INT NOT NULL,
  `Description` TEXT NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `District` (
  `serialId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `districtId` VARCHAR(255) NULL,
  `districtName` VARCHAR(255) NULL,
  `districtUpId` VARCHAR(255) NULL,
  `districtUpIdNum` INT NULL,
  `districtPath` VARCHAR(255) NULL,
  `districtType` VARCHAR(255) NULL,
  `districtTypeNum` INT NULL,
  `shortName` VARCHAR(255) NULL,
  `spell` VARCHAR(255) NULL,
  `areaId` VARCHAR(255) NULL,
  `postCode` VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Favourite` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `UserId` INT NULL,
  `CustomerId` INT NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Flow` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `FlowName` VARCHAR(255) NULL,
  `StepNum` INT NULL,
  `IsActived` TINYINT(1) NULL,
  `CreatedDate` DATETIME NULL,
  `ForRptType` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `FlowHistory` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `CurUserId` INT NULL,
  `NextUserId` VARCHAR(255) NULL,
  `Type` INT NULL,
  `RptId` INT NULL,
  `OptTime` DATETIME NULL,
  `Status` INT NULL,
  `FlowId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `FlowStep` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Gid` VARCHAR(255) NULL,
  `FlowId` INT NULL,
  `ParentStep` VARCHAR(255) NULL,
  `StepName` VARCHAR(255) NULL,
  `RoleList` VARCHAR(255) NULL,
  `CreatedDate` DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Inquery` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `InqueryPerson` INT NOT NULL,
  `Title` VARCHAR(255) NULL,
  `Customer` INT NULL,
  `InqueryWay` INT NULL,
  `ContactWay` VARCHAR(255) NULL,
  `Type` INT NULL,
  `InqueryTime` DATETIME NULL,
  `Status` INT NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `Summary` TEXT NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `LinkMan` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Customer` INT NOT NULL,
  `Name` VARCHAR(255) NULL,
  `Position` VARCHAR(255) NULL,
  `Birthday` DATETIME NULL,
  `Gender` TINYINT(1) NULL,
  `Status` INT NULL,
  `Telephone` VARCHAR(255) NULL,
  `EmergencyTel` VARCHAR(255) NULL,
  `Mobile` VARCHAR(255) NULL,
  `Fax` VARCHAR(255) NULL,
  `Email` VARCHAR(255) NULL,
  `MSN` VARCHAR(255) NULL,
  `QQ` VARCHAR(255) NULL,
  `Address` VARCHAR(255) NULL,
  `IsPrimary` TINYINT(1) NULL,
  `Capacity` INT NULL,
  `Power` INT NULL,
  `Relationship` INT NULL,
  `Importance` INT NULL,
  `FocusOn` TEXT NULL,
  `Requirement` TEXT NULL,
  `Remark` TEXT NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MonthlyReport` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Content` TEXT NULL,
  `Plans` TEXT NULL,
  `Suport` TEXT NULL,
  `NeedPublic` TEXT NULL,
  `DepartmentManagerSuggestion` TEXT NULL,
  `ManagerSuggestion` TEXT NULL,
  `OtherSuggestion` TEXT NULL,
  `Remark` TEXT NULL,
  `StartDate` DATETIME NULL,
  `EndDate` DATETIME NULL,
  `WeekNum` INT NULL,
  `Status` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MonthlyReportDetail` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `UserId` INT NULL,
  `TechStudy` TEXT NULL,
  `BizStudy` TEXT NULL,
  `CstDev` TEXT NULL,
  `Suggestion` TEXT NULL,
  `PrimaryWork` TEXT NULL,
  `NeedSupport` TEXT NULL,
  `ReportId` INT NULL,
  `Status` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `OrderDetail` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `OrderId` INT NOT NULL,
  `ProductionId` INT NOT NULL,
  `Price` DECIMAL(18,2) NOT NULL,
  `SalePrice` DECIMAL(18,2) NOT NULL,
  `Number` INT NOT NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `OrderList` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Code` VARCHAR(255) NULL,
  `Type` INT NOT NULL,
  `ChanceId` INT NULL,
  `CustomerId` INT NOT NULL,
  `LinkManId` INT NULL,
  `OrderAmount` DECIMAL(18,2) NULL,
  `Summary` TEXT NULL,
  `Process` TEXT NULL,
  `Salesman` INT NOT NULL,
  `OrderTime` DATETIME NOT NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `PowerList` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `Icon` VARCHAR(255) NULL,
  `IconCss` VARCHAR(255) NULL,
  `URL` VARCHAR(255) NULL,
  `ParentId` INT NULL,
  `Description` TEXT NULL,
  `PowerType` INT NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Production` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `Code` VARCHAR(255) NULL,
  `Description` TEXT NULL,
  `ModelNo` VARCHAR(255) NULL,
  `ArtNo` VARCHAR(255) NULL,
  `Number` INT NULL,
  `Type` INT NULL,
  `Unit` INT NOT NULL,
  `Price` DECIMAL(18,2) NULL,
  `PurchasePrice` DECIMAL(18,2) NULL,
  `Photo` VARCHAR(255) NULL,
  `CreatedBy` INT NULL,
  `CreatedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Province` (
  `serialId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `provinceId` VARCHAR(255) NULL,
  `provinceName` VARCHAR(255) NULL,
  `provinceUpId` VARCHAR(255) NULL,
  `provinceUpIdNum` INT NULL,
  `provincePath` VARCHAR(255) NULL,
  `provinceType` VARCHAR(255) NULL,
  `provinceTypeNum` INT NULL,
  `shortName` VARCHAR(255) NULL,
  `spell` VARCHAR(255) NULL,
  `areaId` VARCHAR(255) NULL,
  `postCode` VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Relationship_Role_Power` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `PowerId` INT NULL,
  `RoleId` INT NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ReportSupervisor` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `RoleId` INT NOT NULL,
  `IsManager` TINYINT(1) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `RoleList` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `Description` TEXT NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Share` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `SharedBy` INT NOT NULL,
  `SharedTo` INT NOT NULL,
  `Customer` INT NOT NULL,
  `Remark` TEXT NULL,
  `SharedTime` DATETIME NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SysUser` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `Gender` TINYINT(1) NOT NULL,
  `Code` VARCHAR(255) NULL,
  `Region` INT NULL,
  `Birthday` DATETIME NULL,
  `Province` VARCHAR(255) NULL,
  `City` VARCHAR(255) NULL,
  `District` VARCHAR(255) NULL,
  `Address` VARCHAR(255) NULL,
  `Capacity` INT NULL,
  `Supervisor` INT NULL,
  `JoinDate` DATETIME NULL,
  `Status` INT NULL,
  `Telephone` VARCHAR(255) NULL,
  `Mobile` VARCHAR(255) NULL,
  `EmergencyTel` VARCHAR(255) NULL,
  `Email` VARCHAR(255) NULL,
  `QQ` VARCHAR(255) NULL,
  `MSN` VARCHAR(255) NULL,
  `Photo` VARCHAR(255) NULL,
  `Role` INT NULL,
  `UserName` VARCHAR(255) NULL,
  `Password` VARCHAR(255) NULL,
  `IsDeleted` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Task` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `Description` TEXT NULL,
  `StartDate` DATETIME NULL,
  `EndDate` DATETIME NULL,
  `UserId` INT NOT NULL,
  `WeekNum` INT NULL,
  `RptType` INT NOT NULL,
  `RptId` INT NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `WeeklyReport` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Content` TEXT NULL,
  `Plans` TEXT NULL,
  `Suport` TEXT NULL,
  `NeedPublic` TEXT NULL,
  `DepartmentManagerSuggestion` TEXT NULL,
  `ManagerSuggestion` TEXT NULL,
  `OtherSuggestion` TEXT NULL,
  `Remark` TEXT NULL,
  `StartDate` DATETIME NULL,
  `EndDate` DATETIME NULL,
  `WeekNum` INT NULL,
  `Status` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `WeeklyReportDetail` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `UserId` INT NULL,
  `TechStudy` TEXT NULL,
  `BizStudy` TEXT NULL,
  `CstDev` TEXT NULL,
  `Suggestion` TEXT NULL,
  `PrimaryWork` TEXT NULL,
  `NeedSupport` TEXT NULL,
  `ReportId` INT NULL,
  `Status` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `WorkReportFlow` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `FlowId` INT NULL,
  `FlowType` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Customer attachments (P_Attachment, P_Attachment_I, P_Attachment_D; Upfile.aspx)
CREATE TABLE `Attachment` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Name` VARCHAR(255) NULL,
  `Description` TEXT NULL,
  `CustomerId` INT NULL,
  `UploadTime` DATETIME NULL,
  `Path` VARCHAR(1000) NULL,
  `UploadUser` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Column descriptions of the searchable tables (P_SysTable_Select: CName, Description),
-- listed in the tables' column order (Id)
CREATE TABLE `SysTable` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `TableName` VARCHAR(100) NOT NULL,
  `CName` VARCHAR(100) NOT NULL,
  `TypeName` VARCHAR(50) NOT NULL,
  `Description` VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
