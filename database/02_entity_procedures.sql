-- Entity procedures as IDUS calls them: P_<Table>_I (every non-key property, returns the new key),
-- _U (all properties), _D (the key), _G (the key, returns the row), _S (no parameter, all rows).
-- Parameters carry the entity's FileName; inside the bodies columns are written t.<column>,
-- so a bare name is always the parameter.
-- P_Customer_I stamps a customer given no CreatedTime with the time of its insert; P_Customer_U keeps it.
-- The summary pages bind no WeekNum or Status, so P_WeeklyReport_U and P_MonthlyReport_U keep them when given none.

DELIMITER //

-- ActionPlan
CREATE PROCEDURE `P_ActionPlan_I`(IN `CustomerId` INT, IN `Name` VARCHAR(255), IN `ActionTime` DATETIME, IN `ContactWith` INT, IN `ChargePerson` INT, IN `Target` TEXT, IN `ActionWay` INT, IN `ActionType` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `ActionPlan` (`CustomerId`, `Name`, `ActionTime`, `ContactWith`, `ChargePerson`, `Target`, `ActionWay`, `ActionType`, `CreatedBy`, `CreatedTime`, `IsDeleted`)
  VALUES (`CustomerId`, `Name`, `ActionTime`, `ContactWith`, `ChargePerson`, `Target`, `ActionWay`, `ActionType`, `CreatedBy`, `CreatedTime`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_ActionPlan_U`(IN `Id` INT, IN `CustomerId` INT, IN `Name` VARCHAR(255), IN `ActionTime` DATETIME, IN `ContactWith` INT, IN `ChargePerson` INT, IN `Target` TEXT, IN `ActionWay` INT, IN `ActionType` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `ActionPlan` t SET
    t.`CustomerId` = `CustomerId`,
    t.`Name` = `Name`,
    t.`ActionTime` = `ActionTime`,
    t.`ContactWith` = `ContactWith`,
    t.`ChargePerson` = `ChargePerson`,
    t.`Target` = `Target`,
    t.`ActionWay` = `ActionWay`,
    t.`ActionType` = `ActionType`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = `CreatedTime`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ActionPlan_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `ActionPlan` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ActionPlan_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `ActionPlan` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ActionPlan_S`()
BEGIN
  SELECT t.* FROM `ActionPlan` t ORDER BY t.`Id`;
END//

-- ActionRecord
CREATE PROCEDURE `P_ActionRecord_I`(IN `Name` VARCHAR(255), IN `CustomerId` INT, IN `ChanceId` INT, IN `ContactWith` INT, IN `ChargePerson` INT, IN `Summary` TEXT, IN `ActionTime` DATETIME, IN `ActionType` INT, IN `ActionWay` INT, IN `Result` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `ActionRecord` (`Name`, `CustomerId`, `ChanceId`, `ContactWith`, `ChargePerson`, `Summary`, `ActionTime`, `ActionType`, `ActionWay`, `Result`, `CreatedBy`, `CreatedTime`, `IsDeleted`)
  VALUES (`Name`, `CustomerId`, `ChanceId`, `ContactWith`, `ChargePerson`, `Summary`, `ActionTime`, `ActionType`, `ActionWay`, `Result`, `CreatedBy`, `CreatedTime`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_ActionRecord_U`(IN `Id` INT, IN `Name` VARCHAR(255), IN `CustomerId` INT, IN `ChanceId` INT, IN `ContactWith` INT, IN `ChargePerson` INT, IN `Summary` TEXT, IN `ActionTime` DATETIME, IN `ActionType` INT, IN `ActionWay` INT, IN `Result` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `ActionRecord` t SET
    t.`Name` = `Name`,
    t.`CustomerId` = `CustomerId`,
    t.`ChanceId` = `ChanceId`,
    t.`ContactWith` = `ContactWith`,
    t.`ChargePerson` = `ChargePerson`,
    t.`Summary` = `Summary`,
    t.`ActionTime` = `ActionTime`,
    t.`ActionType` = `ActionType`,
    t.`ActionWay` = `ActionWay`,
    t.`Result` = `Result`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = `CreatedTime`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ActionRecord_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `ActionRecord` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ActionRecord_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `ActionRecord` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ActionRecord_S`()
BEGIN
  SELECT t.* FROM `ActionRecord` t ORDER BY t.`Id`;
END//

-- BussinessChance
CREATE PROCEDURE `P_BussinessChance_I`(IN `Name` VARCHAR(255), IN `CustomerId` INT, IN `Code` VARCHAR(255), IN `Importance` INT, IN `SaleAmount` DECIMAL(18,2), IN `Phase` INT, IN `Production` INT, IN `HitRate` VARCHAR(255), IN `StartFrom` DATETIME, IN `PlanToEnd` DATETIME, IN `Salesman` INT, IN `Summary` TEXT, IN `Analysis` TEXT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `BussinessChance` (`Name`, `CustomerId`, `Code`, `Importance`, `SaleAmount`, `Phase`, `Production`, `HitRate`, `StartFrom`, `PlanToEnd`, `Salesman`, `Summary`, `Analysis`, `CreatedBy`, `CreatedTime`, `IsDeleted`)
  VALUES (`Name`, `CustomerId`, `Code`, `Importance`, `SaleAmount`, `Phase`, `Production`, `HitRate`, `StartFrom`, `PlanToEnd`, `Salesman`, `Summary`, `Analysis`, `CreatedBy`, `CreatedTime`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_BussinessChance_U`(IN `Id` INT, IN `Name` VARCHAR(255), IN `CustomerId` INT, IN `Code` VARCHAR(255), IN `Importance` INT, IN `SaleAmount` DECIMAL(18,2), IN `Phase` INT, IN `Production` INT, IN `HitRate` VARCHAR(255), IN `StartFrom` DATETIME, IN `PlanToEnd` DATETIME, IN `Salesman` INT, IN `Summary` TEXT, IN `Analysis` TEXT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `BussinessChance` t SET
    t.`Name` = `Name`,
    t.`CustomerId` = `CustomerId`,
    t.`Code` = `Code`,
    t.`Importance` = `Importance`,
    t.`SaleAmount` = `SaleAmount`,
    t.`Phase` = `Phase`,
    t.`Production` = `Production`,
    t.`HitRate` = `HitRate`,
    t.`StartFrom` = `StartFrom`,
    t.`PlanToEnd` = `PlanToEnd`,
    t.`Salesman` = `Salesman`,
    t.`Summary` = `Summary`,
    t.`Analysis` = `Analysis`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = `CreatedTime`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_BussinessChance_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `BussinessChance` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_BussinessChance_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `BussinessChance` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_BussinessChance_S`()
BEGIN
  SELECT t.* FROM `BussinessChance` t ORDER BY t.`Id`;
END//

-- CarePlan
CREATE PROCEDURE `P_CarePlan_I`(IN `CustomerId` INT, IN `Linkman` INT, IN `Linkway` INT, IN `Topic` VARCHAR(255), IN `PlanStart` DATETIME, IN `ChargePerson` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `CarePlan` (`CustomerId`, `Linkman`, `Linkway`, `Topic`, `PlanStart`, `ChargePerson`, `CreatedBy`, `CreatedTime`, `IsDeleted`)
  VALUES (`CustomerId`, `Linkman`, `Linkway`, `Topic`, `PlanStart`, `ChargePerson`, `CreatedBy`, `CreatedTime`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_CarePlan_U`(IN `Id` INT, IN `CustomerId` INT, IN `Linkman` INT, IN `Linkway` INT, IN `Topic` VARCHAR(255), IN `PlanStart` DATETIME, IN `ChargePerson` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `CarePlan` t SET
    t.`CustomerId` = `CustomerId`,
    t.`Linkman` = `Linkman`,
    t.`Linkway` = `Linkway`,
    t.`Topic` = `Topic`,
    t.`PlanStart` = `PlanStart`,
    t.`ChargePerson` = `ChargePerson`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = `CreatedTime`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_CarePlan_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `CarePlan` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_CarePlan_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `CarePlan` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_CarePlan_S`()
BEGIN
  SELECT t.* FROM `CarePlan` t ORDER BY t.`Id`;
END//

-- City
CREATE PROCEDURE `P_City_I`(IN `cityId` VARCHAR(255), IN `cityName` VARCHAR(255), IN `cityUpId` VARCHAR(255), IN `cityUpIdNum` INT, IN `cityPath` VARCHAR(255), IN `cityType` VARCHAR(255), IN `cityTypeNum` INT, IN `shortName` VARCHAR(255), IN `spell` VARCHAR(255), IN `areaId` VARCHAR(255), IN `postCode` VARCHAR(255))
BEGIN
  INSERT INTO `City` (`cityId`, `cityName`, `cityUpId`, `cityUpIdNum`, `cityPath`, `cityType`, `cityTypeNum`, `shortName`, `spell`, `areaId`, `postCode`)
  VALUES (`cityId`, `cityName`, `cityUpId`, `cityUpIdNum`, `cityPath`, `cityType`, `cityTypeNum`, `shortName`, `spell`, `areaId`, `postCode`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `serialId`;
END//

CREATE PROCEDURE `P_City_U`(IN `serialId` INT, IN `cityId` VARCHAR(255), IN `cityName` VARCHAR(255), IN `cityUpId` VARCHAR(255), IN `cityUpIdNum` INT, IN `cityPath` VARCHAR(255), IN `cityType` VARCHAR(255), IN `cityTypeNum` INT, IN `shortName` VARCHAR(255), IN `spell` VARCHAR(255), IN `areaId` VARCHAR(255), IN `postCode` VARCHAR(255))
BEGIN
  UPDATE `City` t SET
    t.`cityId` = `cityId`,
    t.`cityName` = `cityName`,
    t.`cityUpId` = `cityUpId`,
    t.`cityUpIdNum` = `cityUpIdNum`,
    t.`cityPath` = `cityPath`,
    t.`cityType` = `cityType`,
    t.`cityTypeNum` = `cityTypeNum`,
    t.`shortName` = `shortName`,
    t.`spell` = `spell`,
    t.`areaId` = `areaId`,
    t.`postCode` = `postCode`
  WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_City_D`(IN `serialId` INT)
BEGIN
  DELETE t FROM `City` t WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_City_G`(IN `serialId` INT)
BEGIN
  SELECT t.* FROM `City` t WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_City_S`()
BEGIN
  SELECT t.* FROM `City` t ORDER BY t.`serialId`;
END//

-- Customer
CREATE PROCEDURE `P_Customer_I`(IN `Code` VARCHAR(255), IN `Name` VARCHAR(255), IN `Address` VARCHAR(255), IN `Province` VARCHAR(255), IN `City` VARCHAR(255), IN `Region` VARCHAR(255), IN `ParentType` INT, IN `ChildType` INT, IN `Source` INT, IN `Mark` INT, IN `RegisteredCapital` INT, IN `EnglishName` VARCHAR(255), IN `Loyalty` INT, IN `Telephone` VARCHAR(255), IN `Mobile` VARCHAR(255), IN `Fax` VARCHAR(255), IN `PostCode` VARCHAR(255), IN `ParentCompany` VARCHAR(255), IN `Email` VARCHAR(255), IN `EnterpriseNature` INT, IN `BelongTo` INT, IN `Reputation` INT, IN `Description` TEXT, IN `URL` VARCHAR(255), IN `ParentIndustry` INT, IN `ChildIndustry` INT, IN `AbbreviatedName` VARCHAR(255), IN `IsPrivated` TINYINT(1), IN `SalesMan` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `Customer` (`Code`, `Name`, `Address`, `Province`, `City`, `Region`, `ParentType`, `ChildType`, `Source`, `Mark`, `RegisteredCapital`, `EnglishName`, `Loyalty`, `Telephone`, `Mobile`, `Fax`, `PostCode`, `ParentCompany`, `Email`, `EnterpriseNature`, `BelongTo`, `Reputation`, `Description`, `URL`, `ParentIndustry`, `ChildIndustry`, `AbbreviatedName`, `IsPrivated`, `SalesMan`, `CreatedBy`, `CreatedTime`, `IsDeleted`)
  VALUES (`Code`, `Name`, `Address`, `Province`, `City`, `Region`, `ParentType`, `ChildType`, `Source`, `Mark`, `RegisteredCapital`, `EnglishName`, `Loyalty`, `Telephone`, `Mobile`, `Fax`, `PostCode`, `ParentCompany`, `Email`, `EnterpriseNature`, `BelongTo`, `Reputation`, `Description`, `URL`, `ParentIndustry`, `ChildIndustry`, `AbbreviatedName`, `IsPrivated`, `SalesMan`, `CreatedBy`, IFNULL(`CreatedTime`, NOW()), `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Customer_U`(IN `Id` INT, IN `Code` VARCHAR(255), IN `Name` VARCHAR(255), IN `Address` VARCHAR(255), IN `Province` VARCHAR(255), IN `City` VARCHAR(255), IN `Region` VARCHAR(255), IN `ParentType` INT, IN `ChildType` INT, IN `Source` INT, IN `Mark` INT, IN `RegisteredCapital` INT, IN `EnglishName` VARCHAR(255), IN `Loyalty` INT, IN `Telephone` VARCHAR(255), IN `Mobile` VARCHAR(255), IN `Fax` VARCHAR(255), IN `PostCode` VARCHAR(255), IN `ParentCompany` VARCHAR(255), IN `Email` VARCHAR(255), IN `EnterpriseNature` INT, IN `BelongTo` INT, IN `Reputation` INT, IN `Description` TEXT, IN `URL` VARCHAR(255), IN `ParentIndustry` INT, IN `ChildIndustry` INT, IN `AbbreviatedName` VARCHAR(255), IN `IsPrivated` TINYINT(1), IN `SalesMan` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `Customer` t SET
    t.`Code` = `Code`,
    t.`Name` = `Name`,
    t.`Address` = `Address`,
    t.`Province` = `Province`,
    t.`City` = `City`,
    t.`Region` = `Region`,
    t.`ParentType` = `ParentType`,
    t.`ChildType` = `ChildType`,
    t.`Source` = `Source`,
    t.`Mark` = `Mark`,
    t.`RegisteredCapital` = `RegisteredCapital`,
    t.`EnglishName` = `EnglishName`,
    t.`Loyalty` = `Loyalty`,
    t.`Telephone` = `Telephone`,
    t.`Mobile` = `Mobile`,
    t.`Fax` = `Fax`,
    t.`PostCode` = `PostCode`,
    t.`ParentCompany` = `ParentCompany`,
    t.`Email` = `Email`,
    t.`EnterpriseNature` = `EnterpriseNature`,
    t.`BelongTo` = `BelongTo`,
    t.`Reputation` = `Reputation`,
    t.`Description` = `Description`,
    t.`URL` = `URL`,
    t.`ParentIndustry` = `ParentIndustry`,
    t.`ChildIndustry` = `ChildIndustry`,
    t.`AbbreviatedName` = `AbbreviatedName`,
    t.`IsPrivated` = `IsPrivated`,
    t.`SalesMan` = `SalesMan`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = IFNULL(`CreatedTime`, t.`CreatedTime`),
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Customer_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Customer` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Customer_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Customer` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Customer_S`()
BEGIN
  SELECT t.* FROM `Customer` t ORDER BY t.`Id`;
END//

-- DailyReport
CREATE PROCEDURE `P_DailyReport_I`(IN `userId` INT, IN `Date` DATETIME, IN `TechStudy` TEXT, IN `BizStudy` TEXT, IN `CstDev` TEXT, IN `Suggestion` TEXT, IN `Status` INT)
BEGIN
  INSERT INTO `DailyReport` (`userId`, `Date`, `TechStudy`, `BizStudy`, `CstDev`, `Suggestion`, `Status`)
  VALUES (`userId`, `Date`, `TechStudy`, `BizStudy`, `CstDev`, `Suggestion`, `Status`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_DailyReport_U`(IN `Id` INT, IN `userId` INT, IN `Date` DATETIME, IN `TechStudy` TEXT, IN `BizStudy` TEXT, IN `CstDev` TEXT, IN `Suggestion` TEXT, IN `Status` INT)
BEGIN
  UPDATE `DailyReport` t SET
    t.`userId` = `userId`,
    t.`Date` = `Date`,
    t.`TechStudy` = `TechStudy`,
    t.`BizStudy` = `BizStudy`,
    t.`CstDev` = `CstDev`,
    t.`Suggestion` = `Suggestion`,
    t.`Status` = `Status`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_DailyReport_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `DailyReport` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_DailyReport_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `DailyReport` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_DailyReport_S`()
BEGIN
  SELECT t.* FROM `DailyReport` t ORDER BY t.`Id`;
END//

-- Dictionary
CREATE PROCEDURE `P_Dictionary_I`(IN `Name` VARCHAR(255), IN `ParentId` INT, IN `Description` TEXT, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `Dictionary` (`Name`, `ParentId`, `Description`, `IsDeleted`)
  VALUES (`Name`, `ParentId`, `Description`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Dictionary_U`(IN `Id` INT, IN `Name` VARCHAR(255), IN `ParentId` INT, IN `Description` TEXT, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `Dictionary` t SET
    t.`Name` = `Name`,
    t.`ParentId` = `ParentId`,
    t.`Description` = `Description`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Dictionary_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Dictionary` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Dictionary_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Dictionary` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Dictionary_S`()
BEGIN
  SELECT t.* FROM `Dictionary` t ORDER BY t.`Id`;
END//

-- District
CREATE PROCEDURE `P_District_I`(IN `districtId` VARCHAR(255), IN `districtName` VARCHAR(255), IN `districtUpId` VARCHAR(255), IN `districtUpIdNum` INT, IN `districtPath` VARCHAR(255), IN `districtType` VARCHAR(255), IN `districtTypeNum` INT, IN `shortName` VARCHAR(255), IN `spell` VARCHAR(255), IN `areaId` VARCHAR(255), IN `postCode` VARCHAR(255))
BEGIN
  INSERT INTO `District` (`districtId`, `districtName`, `districtUpId`, `districtUpIdNum`, `districtPath`, `districtType`, `districtTypeNum`, `shortName`, `spell`, `areaId`, `postCode`)
  VALUES (`districtId`, `districtName`, `districtUpId`, `districtUpIdNum`, `districtPath`, `districtType`, `districtTypeNum`, `shortName`, `spell`, `areaId`, `postCode`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `serialId`;
END//

CREATE PROCEDURE `P_District_U`(IN `serialId` INT, IN `districtId` VARCHAR(255), IN `districtName` VARCHAR(255), IN `districtUpId` VARCHAR(255), IN `districtUpIdNum` INT, IN `districtPath` VARCHAR(255), IN `districtType` VARCHAR(255), IN `districtTypeNum` INT, IN `shortName` VARCHAR(255), IN `spell` VARCHAR(255), IN `areaId` VARCHAR(255), IN `postCode` VARCHAR(255))
BEGIN
  UPDATE `District` t SET
    t.`districtId` = `districtId`,
    t.`districtName` = `districtName`,
    t.`districtUpId` = `districtUpId`,
    t.`districtUpIdNum` = `districtUpIdNum`,
    t.`districtPath` = `districtPath`,
    t.`districtType` = `districtType`,
    t.`districtTypeNum` = `districtTypeNum`,
    t.`shortName` = `shortName`,
    t.`spell` = `spell`,
    t.`areaId` = `areaId`,
    t.`postCode` = `postCode`
  WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_District_D`(IN `serialId` INT)
BEGIN
  DELETE t FROM `District` t WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_District_G`(IN `serialId` INT)
BEGIN
  SELECT t.* FROM `District` t WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_District_S`()
BEGIN
  SELECT t.* FROM `District` t ORDER BY t.`serialId`;
END//

-- Favourite
CREATE PROCEDURE `P_Favourite_I`(IN `UserId` INT, IN `CustomerId` INT, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `Favourite` (`UserId`, `CustomerId`, `IsDeleted`)
  VALUES (`UserId`, `CustomerId`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Favourite_U`(IN `Id` INT, IN `UserId` INT, IN `CustomerId` INT, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `Favourite` t SET
    t.`UserId` = `UserId`,
    t.`CustomerId` = `CustomerId`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Favourite_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Favourite` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Favourite_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Favourite` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Favourite_S`()
BEGIN
  SELECT t.* FROM `Favourite` t ORDER BY t.`Id`;
END//

-- Flow
CREATE PROCEDURE `P_Flow_I`(IN `FlowName` VARCHAR(255), IN `StepNum` INT, IN `IsActived` TINYINT(1), IN `CreatedDate` DATETIME, IN `ForRptType` INT)
BEGIN
  INSERT INTO `Flow` (`FlowName`, `StepNum`, `IsActived`, `CreatedDate`, `ForRptType`)
  VALUES (`FlowName`, `StepNum`, `IsActived`, `CreatedDate`, `ForRptType`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Flow_U`(IN `Id` INT, IN `FlowName` VARCHAR(255), IN `StepNum` INT, IN `IsActived` TINYINT(1), IN `CreatedDate` DATETIME, IN `ForRptType` INT)
BEGIN
  UPDATE `Flow` t SET
    t.`FlowName` = `FlowName`,
    t.`StepNum` = `StepNum`,
    t.`IsActived` = `IsActived`,
    t.`CreatedDate` = `CreatedDate`,
    t.`ForRptType` = `ForRptType`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Flow_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Flow` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Flow_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Flow` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Flow_S`()
BEGIN
  SELECT t.* FROM `Flow` t ORDER BY t.`Id`;
END//

-- FlowHistory
CREATE PROCEDURE `P_FlowHistory_I`(IN `CurUserId` INT, IN `NextUserId` VARCHAR(255), IN `Type` INT, IN `RptId` INT, IN `OptTime` DATETIME, IN `Status` INT, IN `FlowId` INT)
BEGIN
  INSERT INTO `FlowHistory` (`CurUserId`, `NextUserId`, `Type`, `RptId`, `OptTime`, `Status`, `FlowId`)
  VALUES (`CurUserId`, `NextUserId`, `Type`, `RptId`, `OptTime`, `Status`, `FlowId`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_FlowHistory_U`(IN `Id` INT, IN `CurUserId` INT, IN `NextUserId` VARCHAR(255), IN `Type` INT, IN `RptId` INT, IN `OptTime` DATETIME, IN `Status` INT, IN `FlowId` INT)
BEGIN
  UPDATE `FlowHistory` t SET
    t.`CurUserId` = `CurUserId`,
    t.`NextUserId` = `NextUserId`,
    t.`Type` = `Type`,
    t.`RptId` = `RptId`,
    t.`OptTime` = `OptTime`,
    t.`Status` = `Status`,
    t.`FlowId` = `FlowId`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_FlowHistory_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `FlowHistory` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_FlowHistory_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `FlowHistory` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_FlowHistory_S`()
BEGIN
  SELECT t.* FROM `FlowHistory` t ORDER BY t.`Id`;
END//

-- FlowStep
CREATE PROCEDURE `P_FlowStep_I`(IN `Gid` VARCHAR(255), IN `FlowId` INT, IN `ParentStep` VARCHAR(255), IN `StepName` VARCHAR(255), IN `RoleList` VARCHAR(255), IN `CreatedDate` DATETIME)
BEGIN
  INSERT INTO `FlowStep` (`Gid`, `FlowId`, `ParentStep`, `StepName`, `RoleList`, `CreatedDate`)
  VALUES (`Gid`, `FlowId`, `ParentStep`, `StepName`, `RoleList`, `CreatedDate`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_FlowStep_U`(IN `Id` INT, IN `Gid` VARCHAR(255), IN `FlowId` INT, IN `ParentStep` VARCHAR(255), IN `StepName` VARCHAR(255), IN `RoleList` VARCHAR(255), IN `CreatedDate` DATETIME)
BEGIN
  UPDATE `FlowStep` t SET
    t.`Gid` = `Gid`,
    t.`FlowId` = `FlowId`,
    t.`ParentStep` = `ParentStep`,
    t.`StepName` = `StepName`,
    t.`RoleList` = `RoleList`,
    t.`CreatedDate` = `CreatedDate`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_FlowStep_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `FlowStep` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_FlowStep_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `FlowStep` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_FlowStep_S`()
BEGIN
  SELECT t.* FROM `FlowStep` t ORDER BY t.`Id`;
END//

-- Inquery
CREATE PROCEDURE `P_Inquery_I`(IN `InqueryPerson` INT, IN `Title` VARCHAR(255), IN `Customer` INT, IN `InqueryWay` INT, IN `ContactWay` VARCHAR(255), IN `Type` INT, IN `InqueryTime` DATETIME, IN `Status` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `Summary` TEXT, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `Inquery` (`InqueryPerson`, `Title`, `Customer`, `InqueryWay`, `ContactWay`, `Type`, `InqueryTime`, `Status`, `CreatedBy`, `CreatedTime`, `Summary`, `IsDeleted`)
  VALUES (`InqueryPerson`, `Title`, `Customer`, `InqueryWay`, `ContactWay`, `Type`, `InqueryTime`, `Status`, `CreatedBy`, `CreatedTime`, `Summary`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Inquery_U`(IN `Id` INT, IN `InqueryPerson` INT, IN `Title` VARCHAR(255), IN `Customer` INT, IN `InqueryWay` INT, IN `ContactWay` VARCHAR(255), IN `Type` INT, IN `InqueryTime` DATETIME, IN `Status` INT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `Summary` TEXT, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `Inquery` t SET
    t.`InqueryPerson` = `InqueryPerson`,
    t.`Title` = `Title`,
    t.`Customer` = `Customer`,
    t.`InqueryWay` = `InqueryWay`,
    t.`ContactWay` = `ContactWay`,
    t.`Type` = `Type`,
    t.`InqueryTime` = `InqueryTime`,
    t.`Status` = `Status`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = `CreatedTime`,
    t.`Summary` = `Summary`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Inquery_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Inquery` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Inquery_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Inquery` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Inquery_S`()
BEGIN
  SELECT t.* FROM `Inquery` t ORDER BY t.`Id`;
END//

-- LinkMan
CREATE PROCEDURE `P_LinkMan_I`(IN `Customer` INT, IN `Name` VARCHAR(255), IN `Position` VARCHAR(255), IN `Birthday` DATETIME, IN `Gender` TINYINT(1), IN `Status` INT, IN `Telephone` VARCHAR(255), IN `EmergencyTel` VARCHAR(255), IN `Mobile` VARCHAR(255), IN `Fax` VARCHAR(255), IN `Email` VARCHAR(255), IN `MSN` VARCHAR(255), IN `QQ` VARCHAR(255), IN `Address` VARCHAR(255), IN `IsPrimary` TINYINT(1), IN `Capacity` INT, IN `Power` INT, IN `Relationship` INT, IN `Importance` INT, IN `FocusOn` TEXT, IN `Requirement` TEXT, IN `Remark` TEXT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `LinkMan` (`Customer`, `Name`, `Position`, `Birthday`, `Gender`, `Status`, `Telephone`, `EmergencyTel`, `Mobile`, `Fax`, `Email`, `MSN`, `QQ`, `Address`, `IsPrimary`, `Capacity`, `Power`, `Relationship`, `Importance`, `FocusOn`, `Requirement`, `Remark`, `CreatedBy`, `CreatedTime`, `IsDeleted`)
  VALUES (`Customer`, `Name`, `Position`, `Birthday`, `Gender`, `Status`, `Telephone`, `EmergencyTel`, `Mobile`, `Fax`, `Email`, `MSN`, `QQ`, `Address`, `IsPrimary`, `Capacity`, `Power`, `Relationship`, `Importance`, `FocusOn`, `Requirement`, `Remark`, `CreatedBy`, `CreatedTime`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_LinkMan_U`(IN `Id` INT, IN `Customer` INT, IN `Name` VARCHAR(255), IN `Position` VARCHAR(255), IN `Birthday` DATETIME, IN `Gender` TINYINT(1), IN `Status` INT, IN `Telephone` VARCHAR(255), IN `EmergencyTel` VARCHAR(255), IN `Mobile` VARCHAR(255), IN `Fax` VARCHAR(255), IN `Email` VARCHAR(255), IN `MSN` VARCHAR(255), IN `QQ` VARCHAR(255), IN `Address` VARCHAR(255), IN `IsPrimary` TINYINT(1), IN `Capacity` INT, IN `Power` INT, IN `Relationship` INT, IN `Importance` INT, IN `FocusOn` TEXT, IN `Requirement` TEXT, IN `Remark` TEXT, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `LinkMan` t SET
    t.`Customer` = `Customer`,
    t.`Name` = `Name`,
    t.`Position` = `Position`,
    t.`Birthday` = `Birthday`,
    t.`Gender` = `Gender`,
    t.`Status` = `Status`,
    t.`Telephone` = `Telephone`,
    t.`EmergencyTel` = `EmergencyTel`,
    t.`Mobile` = `Mobile`,
    t.`Fax` = `Fax`,
    t.`Email` = `Email`,
    t.`MSN` = `MSN`,
    t.`QQ` = `QQ`,
    t.`Address` = `Address`,
    t.`IsPrimary` = `IsPrimary`,
    t.`Capacity` = `Capacity`,
    t.`Power` = `Power`,
    t.`Relationship` = `Relationship`,
    t.`Importance` = `Importance`,
    t.`FocusOn` = `FocusOn`,
    t.`Requirement` = `Requirement`,
    t.`Remark` = `Remark`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = `CreatedTime`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_LinkMan_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `LinkMan` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_LinkMan_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `LinkMan` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_LinkMan_S`()
BEGIN
  SELECT t.* FROM `LinkMan` t ORDER BY t.`Id`;
END//

-- MonthlyReport
CREATE PROCEDURE `P_MonthlyReport_I`(IN `Content` TEXT, IN `Plans` TEXT, IN `Suport` TEXT, IN `NeedPublic` TEXT, IN `DepartmentManagerSuggestion` TEXT, IN `ManagerSuggestion` TEXT, IN `OtherSuggestion` TEXT, IN `Remark` TEXT, IN `StartDate` DATETIME, IN `EndDate` DATETIME, IN `WeekNum` INT, IN `Status` INT)
BEGIN
  INSERT INTO `MonthlyReport` (`Content`, `Plans`, `Suport`, `NeedPublic`, `DepartmentManagerSuggestion`, `ManagerSuggestion`, `OtherSuggestion`, `Remark`, `StartDate`, `EndDate`, `WeekNum`, `Status`)
  VALUES (`Content`, `Plans`, `Suport`, `NeedPublic`, `DepartmentManagerSuggestion`, `ManagerSuggestion`, `OtherSuggestion`, `Remark`, `StartDate`, `EndDate`, `WeekNum`, `Status`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_MonthlyReport_U`(IN `Id` INT, IN `Content` TEXT, IN `Plans` TEXT, IN `Suport` TEXT, IN `NeedPublic` TEXT, IN `DepartmentManagerSuggestion` TEXT, IN `ManagerSuggestion` TEXT, IN `OtherSuggestion` TEXT, IN `Remark` TEXT, IN `StartDate` DATETIME, IN `EndDate` DATETIME, IN `WeekNum` INT, IN `Status` INT)
BEGIN
  UPDATE `MonthlyReport` t SET
    t.`Content` = `Content`,
    t.`Plans` = `Plans`,
    t.`Suport` = `Suport`,
    t.`NeedPublic` = `NeedPublic`,
    t.`DepartmentManagerSuggestion` = `DepartmentManagerSuggestion`,
    t.`ManagerSuggestion` = `ManagerSuggestion`,
    t.`OtherSuggestion` = `OtherSuggestion`,
    t.`Remark` = `Remark`,
    t.`StartDate` = `StartDate`,
    t.`EndDate` = `EndDate`,
    t.`WeekNum` = IFNULL(`WeekNum`, t.`WeekNum`),
    t.`Status` = IFNULL(`Status`, t.`Status`)
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_MonthlyReport_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `MonthlyReport` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_MonthlyReport_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `MonthlyReport` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_MonthlyReport_S`()
BEGIN
  SELECT t.* FROM `MonthlyReport` t ORDER BY t.`Id`;
END//

-- MonthlyReportDetail
CREATE PROCEDURE `P_MonthlyReportDetail_I`(IN `UserId` INT, IN `TechStudy` TEXT, IN `BizStudy` TEXT, IN `CstDev` TEXT, IN `Suggestion` TEXT, IN `PrimaryWork` TEXT, IN `NeedSupport` TEXT, IN `ReportId` INT, IN `Status` INT)
BEGIN
  INSERT INTO `MonthlyReportDetail` (`UserId`, `TechStudy`, `BizStudy`, `CstDev`, `Suggestion`, `PrimaryWork`, `NeedSupport`, `ReportId`, `Status`)
  VALUES (`UserId`, `TechStudy`, `BizStudy`, `CstDev`, `Suggestion`, `PrimaryWork`, `NeedSupport`, `ReportId`, `Status`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_MonthlyReportDetail_U`(IN `Id` INT, IN `UserId` INT, IN `TechStudy` TEXT, IN `BizStudy` TEXT, IN `CstDev` TEXT, IN `Suggestion` TEXT, IN `PrimaryWork` TEXT, IN `NeedSupport` TEXT, IN `ReportId` INT, IN `Status` INT)
BEGIN
  UPDATE `MonthlyReportDetail` t SET
    t.`UserId` = `UserId`,
    t.`TechStudy` = `TechStudy`,
    t.`BizStudy` = `BizStudy`,
    t.`CstDev` = `CstDev`,
    t.`Suggestion` = `Suggestion`,
    t.`PrimaryWork` = `PrimaryWork`,
    t.`NeedSupport` = `NeedSupport`,
    t.`ReportId` = `ReportId`,
    t.`Status` = `Status`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_MonthlyReportDetail_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `MonthlyReportDetail` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_MonthlyReportDetail_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `MonthlyReportDetail` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_MonthlyReportDetail_S`()
BEGIN
  SELECT t.* FROM `MonthlyReportDetail` t ORDER BY t.`Id`;
END//

-- OrderDetail
CREATE PROCEDURE `P_OrderDetail_I`(IN `OrderId` INT, IN `ProductionId` INT, IN `Price` DECIMAL(18,2), IN `SalePrice` DECIMAL(18,2), IN `Number` INT, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `OrderDetail` (`OrderId`, `ProductionId`, `Price`, `SalePrice`, `Number`, `IsDeleted`)
  VALUES (`OrderId`, `ProductionId`, `Price`, `SalePrice`, `Number`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_OrderDetail_U`(IN `Id` INT, IN `OrderId` INT, IN `ProductionId` INT, IN `Price` DECIMAL(18,2), IN `SalePrice` DECIMAL(18,2), IN `Number` INT, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `OrderDetail` t SET
    t.`OrderId` = `OrderId`,
    t.`ProductionId` = `ProductionId`,
    t.`Price` = `Price`,
    t.`SalePrice` = `SalePrice`,
    t.`Number` = `Number`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_OrderDetail_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `OrderDetail` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_OrderDetail_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `OrderDetail` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_OrderDetail_S`()
BEGIN
  SELECT t.* FROM `OrderDetail` t ORDER BY t.`Id`;
END//

-- OrderList
CREATE PROCEDURE `P_OrderList_I`(IN `Code` VARCHAR(255), IN `Type` INT, IN `ChanceId` INT, IN `CustomerId` INT, IN `LinkManId` INT, IN `OrderAmount` DECIMAL(18,2), IN `Summary` TEXT, IN `Process` TEXT, IN `Salesman` INT, IN `OrderTime` DATETIME, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `OrderList` (`Code`, `Type`, `ChanceId`, `CustomerId`, `LinkManId`, `OrderAmount`, `Summary`, `Process`, `Salesman`, `OrderTime`, `CreatedBy`, `CreatedTime`, `IsDeleted`)
  VALUES (`Code`, `Type`, `ChanceId`, `CustomerId`, `LinkManId`, `OrderAmount`, `Summary`, `Process`, `Salesman`, `OrderTime`, `CreatedBy`, `CreatedTime`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_OrderList_U`(IN `Id` INT, IN `Code` VARCHAR(255), IN `Type` INT, IN `ChanceId` INT, IN `CustomerId` INT, IN `LinkManId` INT, IN `OrderAmount` DECIMAL(18,2), IN `Summary` TEXT, IN `Process` TEXT, IN `Salesman` INT, IN `OrderTime` DATETIME, IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `OrderList` t SET
    t.`Code` = `Code`,
    t.`Type` = `Type`,
    t.`ChanceId` = `ChanceId`,
    t.`CustomerId` = `CustomerId`,
    t.`LinkManId` = `LinkManId`,
    t.`OrderAmount` = `OrderAmount`,
    t.`Summary` = `Summary`,
    t.`Process` = `Process`,
    t.`Salesman` = `Salesman`,
    t.`OrderTime` = `OrderTime`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = `CreatedTime`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_OrderList_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `OrderList` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_OrderList_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `OrderList` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_OrderList_S`()
BEGIN
  SELECT t.* FROM `OrderList` t ORDER BY t.`Id`;
END//

-- PowerList
CREATE PROCEDURE `P_PowerList_I`(IN `Name` VARCHAR(255), IN `Icon` VARCHAR(255), IN `IconCss` VARCHAR(255), IN `URL` VARCHAR(255), IN `ParentId` INT, IN `Description` TEXT, IN `PowerType` INT, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `PowerList` (`Name`, `Icon`, `IconCss`, `URL`, `ParentId`, `Description`, `PowerType`, `IsDeleted`)
  VALUES (`Name`, `Icon`, `IconCss`, `URL`, `ParentId`, `Description`, `PowerType`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_PowerList_U`(IN `Id` INT, IN `Name` VARCHAR(255), IN `Icon` VARCHAR(255), IN `IconCss` VARCHAR(255), IN `URL` VARCHAR(255), IN `ParentId` INT, IN `Description` TEXT, IN `PowerType` INT, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `PowerList` t SET
    t.`Name` = `Name`,
    t.`Icon` = `Icon`,
    t.`IconCss` = `IconCss`,
    t.`URL` = `URL`,
    t.`ParentId` = `ParentId`,
    t.`Description` = `Description`,
    t.`PowerType` = `PowerType`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_PowerList_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `PowerList` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_PowerList_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `PowerList` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_PowerList_S`()
BEGIN
  SELECT t.* FROM `PowerList` t ORDER BY t.`Id`;
END//

-- Production
CREATE PROCEDURE `P_Production_I`(IN `Name` VARCHAR(255), IN `Code` VARCHAR(255), IN `Description` TEXT, IN `ModelNo` VARCHAR(255), IN `ArtNo` VARCHAR(255), IN `Number` INT, IN `Type` INT, IN `Unit` INT, IN `Price` DECIMAL(18,2), IN `PurchasePrice` DECIMAL(18,2), IN `Photo` VARCHAR(255), IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `Production` (`Name`, `Code`, `Description`, `ModelNo`, `ArtNo`, `Number`, `Type`, `Unit`, `Price`, `PurchasePrice`, `Photo`, `CreatedBy`, `CreatedTime`, `IsDeleted`)
  VALUES (`Name`, `Code`, `Description`, `ModelNo`, `ArtNo`, `Number`, `Type`, `Unit`, `Price`, `PurchasePrice`, `Photo`, `CreatedBy`, `CreatedTime`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Production_U`(IN `Id` INT, IN `Name` VARCHAR(255), IN `Code` VARCHAR(255), IN `Description` TEXT, IN `ModelNo` VARCHAR(255), IN `ArtNo` VARCHAR(255), IN `Number` INT, IN `Type` INT, IN `Unit` INT, IN `Price` DECIMAL(18,2), IN `PurchasePrice` DECIMAL(18,2), IN `Photo` VARCHAR(255), IN `CreatedBy` INT, IN `CreatedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `Production` t SET
    t.`Name` = `Name`,
    t.`Code` = `Code`,
    t.`Description` = `Description`,
    t.`ModelNo` = `ModelNo`,
    t.`ArtNo` = `ArtNo`,
    t.`Number` = `Number`,
    t.`Type` = `Type`,
    t.`Unit` = `Unit`,
    t.`Price` = `Price`,
    t.`PurchasePrice` = `PurchasePrice`,
    t.`Photo` = `Photo`,
    t.`CreatedBy` = `CreatedBy`,
    t.`CreatedTime` = `CreatedTime`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Production_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Production` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Production_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Production` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Production_S`()
BEGIN
  SELECT t.* FROM `Production` t ORDER BY t.`Id`;
END//

-- Province
CREATE PROCEDURE `P_Province_I`(IN `provinceId` VARCHAR(255), IN `provinceName` VARCHAR(255), IN `provinceUpId` VARCHAR(255), IN `provinceUpIdNum` INT, IN `provincePath` VARCHAR(255), IN `provinceType` VARCHAR(255), IN `provinceTypeNum` INT, IN `shortName` VARCHAR(255), IN `spell` VARCHAR(255), IN `areaId` VARCHAR(255), IN `postCode` VARCHAR(255))
BEGIN
  INSERT INTO `Province` (`provinceId`, `provinceName`, `provinceUpId`, `provinceUpIdNum`, `provincePath`, `provinceType`, `provinceTypeNum`, `shortName`, `spell`, `areaId`, `postCode`)
  VALUES (`provinceId`, `provinceName`, `provinceUpId`, `provinceUpIdNum`, `provincePath`, `provinceType`, `provinceTypeNum`, `shortName`, `spell`, `areaId`, `postCode`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `serialId`;
END//

CREATE PROCEDURE `P_Province_U`(IN `serialId` INT, IN `provinceId` VARCHAR(255), IN `provinceName` VARCHAR(255), IN `provinceUpId` VARCHAR(255), IN `provinceUpIdNum` INT, IN `provincePath` VARCHAR(255), IN `provinceType` VARCHAR(255), IN `provinceTypeNum` INT, IN `shortName` VARCHAR(255), IN `spell` VARCHAR(255), IN `areaId` VARCHAR(255), IN `postCode` VARCHAR(255))
BEGIN
  UPDATE `Province` t SET
    t.`provinceId` = `provinceId`,
    t.`provinceName` = `provinceName`,
    t.`provinceUpId` = `provinceUpId`,
    t.`provinceUpIdNum` = `provinceUpIdNum`,
    t.`provincePath` = `provincePath`,
    t.`provinceType` = `provinceType`,
    t.`provinceTypeNum` = `provinceTypeNum`,
    t.`shortName` = `shortName`,
    t.`spell` = `spell`,
    t.`areaId` = `areaId`,
    t.`postCode` = `postCode`
  WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_Province_D`(IN `serialId` INT)
BEGIN
  DELETE t FROM `Province` t WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_Province_G`(IN `serialId` INT)
BEGIN
  SELECT t.* FROM `Province` t WHERE t.`serialId` = `serialId`;
END//

CREATE PROCEDURE `P_Province_S`()
BEGIN
  SELECT t.* FROM `Province` t ORDER BY t.`serialId`;
END//

-- Relationship_Role_Power
CREATE PROCEDURE `P_Relationship_Role_Power_I`(IN `PowerId` INT, IN `RoleId` INT, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `Relationship_Role_Power` (`PowerId`, `RoleId`, `IsDeleted`)
  VALUES (`PowerId`, `RoleId`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Relationship_Role_Power_U`(IN `Id` INT, IN `PowerId` INT, IN `RoleId` INT, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `Relationship_Role_Power` t SET
    t.`PowerId` = `PowerId`,
    t.`RoleId` = `RoleId`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Relationship_Role_Power_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Relationship_Role_Power` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Relationship_Role_Power_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Relationship_Role_Power` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Relationship_Role_Power_S`()
BEGIN
  SELECT t.* FROM `Relationship_Role_Power` t ORDER BY t.`Id`;
END//

-- ReportSupervisor
CREATE PROCEDURE `P_ReportSupervisor_I`(IN `RoleId` INT, IN `IsManager` TINYINT(1))
BEGIN
  INSERT INTO `ReportSupervisor` (`RoleId`, `IsManager`)
  VALUES (`RoleId`, `IsManager`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_ReportSupervisor_U`(IN `Id` INT, IN `RoleId` INT, IN `IsManager` TINYINT(1))
BEGIN
  UPDATE `ReportSupervisor` t SET
    t.`RoleId` = `RoleId`,
    t.`IsManager` = `IsManager`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ReportSupervisor_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `ReportSupervisor` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ReportSupervisor_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `ReportSupervisor` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_ReportSupervisor_S`()
BEGIN
  SELECT t.* FROM `ReportSupervisor` t ORDER BY t.`Id`;
END//

-- RoleList
CREATE PROCEDURE `P_RoleList_I`(IN `Name` VARCHAR(255), IN `Description` TEXT, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `RoleList` (`Name`, `Description`, `IsDeleted`)
  VALUES (`Name`, `Description`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_RoleList_U`(IN `Id` INT, IN `Name` VARCHAR(255), IN `Description` TEXT, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `RoleList` t SET
    t.`Name` = `Name`,
    t.`Description` = `Description`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_RoleList_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `RoleList` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_RoleList_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `RoleList` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_RoleList_S`()
BEGIN
  SELECT t.* FROM `RoleList` t ORDER BY t.`Id`;
END//

-- Share
CREATE PROCEDURE `P_Share_I`(IN `SharedBy` INT, IN `SharedTo` INT, IN `Customer` INT, IN `Remark` TEXT, IN `SharedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `Share` (`SharedBy`, `SharedTo`, `Customer`, `Remark`, `SharedTime`, `IsDeleted`)
  VALUES (`SharedBy`, `SharedTo`, `Customer`, `Remark`, `SharedTime`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Share_U`(IN `Id` INT, IN `SharedBy` INT, IN `SharedTo` INT, IN `Customer` INT, IN `Remark` TEXT, IN `SharedTime` DATETIME, IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `Share` t SET
    t.`SharedBy` = `SharedBy`,
    t.`SharedTo` = `SharedTo`,
    t.`Customer` = `Customer`,
    t.`Remark` = `Remark`,
    t.`SharedTime` = `SharedTime`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Share_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Share` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Share_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Share` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Share_S`()
BEGIN
  SELECT t.* FROM `Share` t ORDER BY t.`Id`;
END//

-- SysUser
CREATE PROCEDURE `P_SysUser_I`(IN `Name` VARCHAR(255), IN `Gender` TINYINT(1), IN `Code` VARCHAR(255), IN `Region` INT, IN `Birthday` DATETIME, IN `Province` VARCHAR(255), IN `City` VARCHAR(255), IN `District` VARCHAR(255), IN `Address` VARCHAR(255), IN `Capacity` INT, IN `Supervisor` INT, IN `JoinDate` DATETIME, IN `Status` INT, IN `Telephone` VARCHAR(255), IN `Mobile` VARCHAR(255), IN `EmergencyTel` VARCHAR(255), IN `Email` VARCHAR(255), IN `QQ` VARCHAR(255), IN `MSN` VARCHAR(255), IN `Photo` VARCHAR(255), IN `Role` INT, IN `UserName` VARCHAR(255), IN `Password` VARCHAR(255), IN `IsDeleted` TINYINT(1))
BEGIN
  INSERT INTO `SysUser` (`Name`, `Gender`, `Code`, `Region`, `Birthday`, `Province`, `City`, `District`, `Address`, `Capacity`, `Supervisor`, `JoinDate`, `Status`, `Telephone`, `Mobile`, `EmergencyTel`, `Email`, `QQ`, `MSN`, `Photo`, `Role`, `UserName`, `Password`, `IsDeleted`)
  VALUES (`Name`, `Gender`, `Code`, `Region`, `Birthday`, `Province`, `City`, `District`, `Address`, `Capacity`, `Supervisor`, `JoinDate`, `Status`, `Telephone`, `Mobile`, `EmergencyTel`, `Email`, `QQ`, `MSN`, `Photo`, `Role`, `UserName`, `Password`, `IsDeleted`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_SysUser_U`(IN `Id` INT, IN `Name` VARCHAR(255), IN `Gender` TINYINT(1), IN `Code` VARCHAR(255), IN `Region` INT, IN `Birthday` DATETIME, IN `Province` VARCHAR(255), IN `City` VARCHAR(255), IN `District` VARCHAR(255), IN `Address` VARCHAR(255), IN `Capacity` INT, IN `Supervisor` INT, IN `JoinDate` DATETIME, IN `Status` INT, IN `Telephone` VARCHAR(255), IN `Mobile` VARCHAR(255), IN `EmergencyTel` VARCHAR(255), IN `Email` VARCHAR(255), IN `QQ` VARCHAR(255), IN `MSN` VARCHAR(255), IN `Photo` VARCHAR(255), IN `Role` INT, IN `UserName` VARCHAR(255), IN `Password` VARCHAR(255), IN `IsDeleted` TINYINT(1))
BEGIN
  UPDATE `SysUser` t SET
    t.`Name` = `Name`,
    t.`Gender` = `Gender`,
    t.`Code` = `Code`,
    t.`Region` = `Region`,
    t.`Birthday` = `Birthday`,
    t.`Province` = `Province`,
    t.`City` = `City`,
    t.`District` = `District`,
    t.`Address` = `Address`,
    t.`Capacity` = `Capacity`,
    t.`Supervisor` = `Supervisor`,
    t.`JoinDate` = `JoinDate`,
    t.`Status` = `Status`,
    t.`Telephone` = `Telephone`,
    t.`Mobile` = `Mobile`,
    t.`EmergencyTel` = `EmergencyTel`,
    t.`Email` = `Email`,
    t.`QQ` = `QQ`,
    t.`MSN` = `MSN`,
    t.`Photo` = `Photo`,
    t.`Role` = `Role`,
    t.`UserName` = `UserName`,
    t.`Password` = `Password`,
    t.`IsDeleted` = `IsDeleted`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_SysUser_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `SysUser` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_SysUser_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `SysUser` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_SysUser_S`()
BEGIN
  SELECT t.* FROM `SysUser` t ORDER BY t.`Id`;
END//

-- Task
CREATE PROCEDURE `P_Task_I`(IN `Name` VARCHAR(255), IN `Description` TEXT, IN `StartDate` DATETIME, IN `EndDate` DATETIME, IN `UserId` INT, IN `WeekNum` INT, IN `RptType` INT, IN `RptId` INT)
BEGIN
  INSERT INTO `Task` (`Name`, `Description`, `StartDate`, `EndDate`, `UserId`, `WeekNum`, `RptType`, `RptId`)
  VALUES (`Name`, `Description`, `StartDate`, `EndDate`, `UserId`, `WeekNum`, `RptType`, `RptId`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_Task_U`(IN `Id` INT, IN `Name` VARCHAR(255), IN `Description` TEXT, IN `StartDate` DATETIME, IN `EndDate` DATETIME, IN `UserId` INT, IN `WeekNum` INT, IN `RptType` INT, IN `RptId` INT)
BEGIN
  UPDATE `Task` t SET
    t.`Name` = `Name`,
    t.`Description` = `Description`,
    t.`StartDate` = `StartDate`,
    t.`EndDate` = `EndDate`,
    t.`UserId` = `UserId`,
    t.`WeekNum` = `WeekNum`,
    t.`RptType` = `RptType`,
    t.`RptId` = `RptId`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Task_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `Task` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Task_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `Task` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_Task_S`()
BEGIN
  SELECT t.* FROM `Task` t ORDER BY t.`Id`;
END//

-- WeeklyReport
CREATE PROCEDURE `P_WeeklyReport_I`(IN `Content` TEXT, IN `Plans` TEXT, IN `Suport` TEXT, IN `NeedPublic` TEXT, IN `DepartmentManagerSuggestion` TEXT, IN `ManagerSuggestion` TEXT, IN `OtherSuggestion` TEXT, IN `Remark` TEXT, IN `StartDate` DATETIME, IN `EndDate` DATETIME, IN `WeekNum` INT, IN `Status` INT)
BEGIN
  INSERT INTO `WeeklyReport` (`Content`, `Plans`, `Suport`, `NeedPublic`, `DepartmentManagerSuggestion`, `ManagerSuggestion`, `OtherSuggestion`, `Remark`, `StartDate`, `EndDate`, `WeekNum`, `Status`)
  VALUES (`Content`, `Plans`, `Suport`, `NeedPublic`, `DepartmentManagerSuggestion`, `ManagerSuggestion`, `OtherSuggestion`, `Remark`, `StartDate`, `EndDate`, `WeekNum`, `Status`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_WeeklyReport_U`(IN `Id` INT, IN `Content` TEXT, IN `Plans` TEXT, IN `Suport` TEXT, IN `NeedPublic` TEXT, IN `DepartmentManagerSuggestion` TEXT, IN `ManagerSuggestion` TEXT, IN `OtherSuggestion` TEXT, IN `Remark` TEXT, IN `StartDate` DATETIME, IN `EndDate` DATETIME, IN `WeekNum` INT, IN `Status` INT)
BEGIN
  UPDATE `WeeklyReport` t SET
    t.`Content` = `Content`,
    t.`Plans` = `Plans`,
    t.`Suport` = `Suport`,
    t.`NeedPublic` = `NeedPublic`,
    t.`DepartmentManagerSuggestion` = `DepartmentManagerSuggestion`,
    t.`ManagerSuggestion` = `ManagerSuggestion`,
    t.`OtherSuggestion` = `OtherSuggestion`,
    t.`Remark` = `Remark`,
    t.`StartDate` = `StartDate`,
    t.`EndDate` = `EndDate`,
    t.`WeekNum` = IFNULL(`WeekNum`, t.`WeekNum`),
    t.`Status` = IFNULL(`Status`, t.`Status`)
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WeeklyReport_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `WeeklyReport` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WeeklyReport_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `WeeklyReport` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WeeklyReport_S`()
BEGIN
  SELECT t.* FROM `WeeklyReport` t ORDER BY t.`Id`;
END//

-- WeeklyReportDetail
CREATE PROCEDURE `P_WeeklyReportDetail_I`(IN `UserId` INT, IN `TechStudy` TEXT, IN `BizStudy` TEXT, IN `CstDev` TEXT, IN `Suggestion` TEXT, IN `PrimaryWork` TEXT, IN `NeedSupport` TEXT, IN `ReportId` INT, IN `Status` INT)
BEGIN
  INSERT INTO `WeeklyReportDetail` (`UserId`, `TechStudy`, `BizStudy`, `CstDev`, `Suggestion`, `PrimaryWork`, `NeedSupport`, `ReportId`, `Status`)
  VALUES (`UserId`, `TechStudy`, `BizStudy`, `CstDev`, `Suggestion`, `PrimaryWork`, `NeedSupport`, `ReportId`, `Status`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_WeeklyReportDetail_U`(IN `Id` INT, IN `UserId` INT, IN `TechStudy` TEXT, IN `BizStudy` TEXT, IN `CstDev` TEXT, IN `Suggestion` TEXT, IN `PrimaryWork` TEXT, IN `NeedSupport` TEXT, IN `ReportId` INT, IN `Status` INT)
BEGIN
  UPDATE `WeeklyReportDetail` t SET
    t.`UserId` = `UserId`,
    t.`TechStudy` = `TechStudy`,
    t.`BizStudy` = `BizStudy`,
    t.`CstDev` = `CstDev`,
    t.`Suggestion` = `Suggestion`,
    t.`PrimaryWork` = `PrimaryWork`,
    t.`NeedSupport` = `NeedSupport`,
    t.`ReportId` = `ReportId`,
    t.`Status` = `Status`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WeeklyReportDetail_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `WeeklyReportDetail` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WeeklyReportDetail_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `WeeklyReportDetail` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WeeklyReportDetail_S`()
BEGIN
  SELECT t.* FROM `WeeklyReportDetail` t ORDER BY t.`Id`;
END//

-- WorkReportFlow
CREATE PROCEDURE `P_WorkReportFlow_I`(IN `Id` INT, IN `FlowId` INT, IN `FlowType` INT)
BEGIN
  INSERT INTO `WorkReportFlow` (`FlowId`, `FlowType`)
  VALUES (`FlowId`, `FlowType`);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END//

CREATE PROCEDURE `P_WorkReportFlow_U`(IN `Id` INT, IN `FlowId` INT, IN `FlowType` INT)
BEGIN
  UPDATE `WorkReportFlow` t SET
    t.`FlowId` = `FlowId`,
    t.`FlowType` = `FlowType`
  WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WorkReportFlow_D`(IN `Id` INT)
BEGIN
  DELETE t FROM `WorkReportFlow` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WorkReportFlow_G`(IN `Id` INT)
BEGIN
  SELECT t.* FROM `WorkReportFlow` t WHERE t.`Id` = `Id`;
END//

CREATE PROCEDURE `P_WorkReportFlow_S`()
BEGIN
  SELECT t.* FROM `WorkReportFlow` t ORDER BY t.`Id`;
END//

DELIMITER ;
