-- Customers: keyword columns, button powers, customer lists, shares, favourites, salesman
-- pickers and attachments.

DROP PROCEDURE IF EXISTS `P_SysTable_Select`;
DROP PROCEDURE IF EXISTS `P_RolePowerList_Button`;
DROP PROCEDURE IF EXISTS `P_Customer_Select`;
DROP PROCEDURE IF EXISTS `P_Share_Select`;
DROP PROCEDURE IF EXISTS `P_Share_getEntityTable`;
DROP PROCEDURE IF EXISTS `P_Favourite_Select`;
DROP PROCEDURE IF EXISTS `P_CanDeleteCustomer`;
DROP PROCEDURE IF EXISTS `P_Customer_DelByUser`;
DROP PROCEDURE IF EXISTS `P_SysUser_Select`;
DROP PROCEDURE IF EXISTS `P_SysUser_Share`;
DROP PROCEDURE IF EXISTS `P_Attachment`;
DROP PROCEDURE IF EXISTS `P_Attachment_I`;
DROP PROCEDURE IF EXISTS `P_Attachment_D`;

DELIMITER $$

-- Keyword drop-downs: the text columns of a table (CName) with their captions, in column order.
CREATE PROCEDURE `P_SysTable_Select`(IN `idea` INT, IN `TableName` VARCHAR(100), IN `TypeName` VARCHAR(50))
BEGIN
  SELECT t.`CName`, t.`Description`
  FROM `SysTable` t
  WHERE t.`TableName` = `TableName` AND t.`TypeName` = `TypeName`
  ORDER BY t.`Id`;
END$$

-- A row when the role holds the (button) power.
CREATE PROCEDURE `P_RolePowerList_Button`(IN `PowerId` VARCHAR(20), IN `RoleId` VARCHAR(20))
BEGIN
  SELECT r.`Id`, r.`PowerId`, r.`RoleId`, p.`Name`
  FROM `Relationship_Role_Power` r
  JOIN `PowerList` p ON p.`Id` = r.`PowerId`
  WHERE r.`PowerId` = `PowerId` AND r.`RoleId` = `RoleId`
    AND IFNULL(r.`IsDeleted`, 0) = 0 AND IFNULL(p.`IsDeleted`, 0) = 0;
END$$

-- Customer lists. idea 1/2: my customers (SalesMan, private), 3/4: public customers,
-- 5/6: all customers. Odd ideas apply the search fields; even ideas are the quick filters:
-- IsAll '1' keeps the customers without a follow-up (action record), within the last Days
-- days when ActionTime is given, ever otherwise. The keyword column is one of the Customer
-- text columns (else nothing matches). sharedId: a share of the customer, if any.
CREATE PROCEDURE `P_Customer_Select`(IN `idea` INT, IN `Reputation` VARCHAR(50), IN `BelongTo` VARCHAR(50),
  IN `Loyalty` VARCHAR(50), IN `EnterpriseNature` VARCHAR(50), IN `Province` VARCHAR(50), IN `City` VARCHAR(50),
  IN `Region` VARCHAR(50), IN `Source` VARCHAR(50), IN `RegisteredCapital` VARCHAR(50), IN `ParentType` VARCHAR(50),
  IN `ChidType` VARCHAR(50), IN `ParentIndustry` VARCHAR(50), IN `ChildIndustry` VARCHAR(50),
  IN `BeginDate` VARCHAR(50), IN `EndDate` VARCHAR(50), IN `ColName` VARCHAR(100), IN `ColContent` VARCHAR(255),
  IN `SalesMan` VARCHAR(50), IN `Days` VARCHAR(20), IN `ActionTime` VARCHAR(20), IN `IsAll` VARCHAR(20), IN `Type` VARCHAR(20))
BEGIN
  DECLARE search INT DEFAULT `idea` IN (1, 3, 5);
  SELECT c.`Id`, c.`Code`, c.`Name`, c.`Telephone`, c.`Mobile`, c.`IsPrivated`, c.`SalesMan`, c.`CreatedTime`,
    pt.`Name` AS `ParentTypeName`, u.`Name` AS `SalesManName`,
    (SELECT MAX(a.`ActionTime`) FROM `ActionRecord` a WHERE a.`CustomerId` = c.`Id` AND IFNULL(a.`IsDeleted`, 0) = 0) AS `LastActionTime`,
    (SELECT MIN(s.`Id`) FROM `Share` s WHERE s.`Customer` = c.`Id` AND IFNULL(s.`IsDeleted`, 0) = 0) AS `sharedId`
  FROM `Customer` c
  LEFT JOIN `Dictionary` pt ON pt.`Id` = c.`ParentType`
  LEFT JOIN `SysUser` u ON u.`Id` = c.`SalesMan`
  WHERE IFNULL(c.`IsDeleted`, 0) = 0
    AND (`idea` NOT IN (1, 2) OR (c.`SalesMan` = `SalesMan` AND IFNULL(c.`IsPrivated`, 0) = 1))
    AND (`idea` NOT IN (3, 4) OR IFNULL(c.`IsPrivated`, 0) = 0)
    AND (NOT search OR (
          (IFNULL(`Reputation`, '') = '' OR c.`Reputation` = `Reputation`)
      AND (IFNULL(`BelongTo`, '') = '' OR c.`BelongTo` = `BelongTo`)
      AND (IFNULL(`Loyalty`, '') = '' OR c.`Loyalty` = `Loyalty`)
      AND (IFNULL(`EnterpriseNature`, '') = '' OR c.`EnterpriseNature` = `EnterpriseNature`)
      AND (IFNULL(`Province`, '') = '' OR c.`Province` = `Province`)
      AND (IFNULL(`City`, '') = '' OR c.`City` = `City`)
      AND (IFNULL(`Region`, '') = '' OR c.`Region` = `Region`)
      AND (IFNULL(`Source`, '') = '' OR c.`Source` = `Source`)
      AND (IFNULL(`RegisteredCapital`, '') = '' OR c.`RegisteredCapital` = `RegisteredCapital`)
      AND (IFNULL(`ParentType`, '') = '' OR c.`ParentType` = `ParentType`)
      AND (IFNULL(`ChidType`, '') = '' OR c.`ChildType` = `ChidType`)
      AND (IFNULL(`ParentIndustry`, '') = '' OR c.`ParentIndustry` = `ParentIndustry`)
      AND (IFNULL(`ChildIndustry`, '') = '' OR c.`ChildIndustry` = `ChildIndustry`)
      AND (IFNULL(`BeginDate`, '') = '' OR c.`CreatedTime` >= `BeginDate`)
      AND (IFNULL(`EndDate`, '') = '' OR c.`CreatedTime` < DATE_ADD(`EndDate`, INTERVAL 1 DAY))
      AND (IFNULL(`ColContent`, '') = '' OR
           CASE `ColName` WHEN 'Code' THEN c.`Code` WHEN 'Name' THEN c.`Name` WHEN 'Address' THEN c.`Address`
             WHEN 'EnglishName' THEN c.`EnglishName` WHEN 'Telephone' THEN c.`Telephone` WHEN 'Mobile' THEN c.`Mobile`
             WHEN 'Fax' THEN c.`Fax` WHEN 'PostCode' THEN c.`PostCode` WHEN 'ParentCompany' THEN c.`ParentCompany`
             WHEN 'Email' THEN c.`Email` WHEN 'Description' THEN c.`Description` WHEN 'URL' THEN c.`URL`
             WHEN 'AbbreviatedName' THEN c.`AbbreviatedName` END LIKE CONCAT('%', `ColContent`, '%'))))
    AND (search OR IFNULL(`IsAll`, '') <> '1' OR NOT EXISTS (
          SELECT 1 FROM `ActionRecord` a WHERE a.`CustomerId` = c.`Id` AND IFNULL(a.`IsDeleted`, 0) = 0
            AND (IFNULL(`ActionTime`, '') = '' OR IFNULL(`Days`, '') = ''
                 OR a.`ActionTime` >= DATE_SUB(NOW(), INTERVAL CAST(`Days` AS SIGNED) DAY))))
  ORDER BY c.`Id` DESC;
END$$

-- Customers shared with the user.
CREATE PROCEDURE `P_Share_Select`(IN `ShareUserId` VARCHAR(20))
BEGIN
  SELECT s.`Id`, s.`Customer`, c.`Name` AS `CustomerName`, s.`SharedBy`, b.`Name` AS `SharedByName`,
    s.`SharedTo`, t.`Name` AS `SharedToName`, s.`SharedTime`
  FROM `Share` s
  JOIN `Customer` c ON c.`Id` = s.`Customer`
  LEFT JOIN `SysUser` b ON b.`Id` = s.`SharedBy`
  LEFT JOIN `SysUser` t ON t.`Id` = s.`SharedTo`
  WHERE s.`SharedTo` = `ShareUserId` AND IFNULL(s.`IsDeleted`, 0) = 0 AND IFNULL(c.`IsDeleted`, 0) = 0
  ORDER BY s.`Id` DESC;
END$$

-- The users a customer (sId) is shared with.
CREATE PROCEDURE `P_Share_getEntityTable`(IN `sId` INT)
BEGIN
  SELECT s.`Id`, s.`Customer`, c.`Name` AS `CustomerName`, s.`SharedBy`, b.`Name` AS `SharedByName`,
    s.`SharedTo`, t.`Name` AS `SharedToName`, s.`SharedTime`
  FROM `Share` s
  JOIN `Customer` c ON c.`Id` = s.`Customer`
  LEFT JOIN `SysUser` b ON b.`Id` = s.`SharedBy`
  LEFT JOIN `SysUser` t ON t.`Id` = s.`SharedTo`
  WHERE s.`Customer` = `sId` AND IFNULL(s.`IsDeleted`, 0) = 0
  ORDER BY s.`Id` DESC;
END$$

-- The user's favourite customers (Id is the favourite's).
CREATE PROCEDURE `P_Favourite_Select`(IN `UserId` VARCHAR(20))
BEGIN
  SELECT f.`Id`, f.`CustomerId`, c.`Code`, c.`Name`, c.`Telephone`, u.`Name` AS `SalesManName`
  FROM `Favourite` f
  JOIN `Customer` c ON c.`Id` = f.`CustomerId`
  LEFT JOIN `SysUser` u ON u.`Id` = c.`SalesMan`
  WHERE f.`UserId` = `UserId` AND IFNULL(f.`IsDeleted`, 0) = 0 AND IFNULL(c.`IsDeleted`, 0) = 0
  ORDER BY f.`Id` DESC;
END$$

-- 0 when nothing refers to the customer (contacts, plans, records, chances, orders, care).
CREATE PROCEDURE `P_CanDeleteCustomer`(IN `customerId` VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM `LinkMan` t WHERE t.`Customer` = `customerId` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `ActionPlan` t WHERE t.`CustomerId` = `customerId` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `ActionRecord` t WHERE t.`CustomerId` = `customerId` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `BussinessChance` t WHERE t.`CustomerId` = `customerId` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `OrderList` t WHERE t.`CustomerId` = `customerId` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `CarePlan` t WHERE t.`CustomerId` = `customerId` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `Inquery` t WHERE t.`Customer` = `customerId` AND IFNULL(t.`IsDeleted`, 0) = 0) AS `Count`;
END$$

-- A customer's favourites (idea 1) or shares (idea 2) removed.
CREATE PROCEDURE `P_Customer_DelByUser`(IN `idea` INT, IN `Customer` VARCHAR(20))
BEGIN
  IF `idea` = 1 THEN
    DELETE t FROM `Favourite` t WHERE t.`CustomerId` = `Customer`;
  ELSEIF `idea` = 2 THEN
    DELETE t FROM `Share` t WHERE t.`Customer` = `Customer`;
  END IF;
END$$

-- Users by part of the name and the role (id).
CREATE PROCEDURE `P_SysUser_Select`(IN `idea` INT, IN `Code` VARCHAR(255), IN `RealName` VARCHAR(255),
  IN `Role` VARCHAR(20), IN `JoinTime` VARCHAR(50), IN `EndjoinTime` VARCHAR(50))
BEGIN
  SELECT u.`Id`, u.`Code`, u.`Name`, u.`Role`, r.`Name` AS `RoleName`, u.`Mobile`, u.`JoinDate`
  FROM `SysUser` u
  LEFT JOIN `RoleList` r ON r.`Id` = u.`Role`
  WHERE IFNULL(u.`IsDeleted`, 0) = 0
    AND (IFNULL(`Code`, '') = '' OR u.`Code` LIKE CONCAT('%', `Code`, '%'))
    AND (IFNULL(`RealName`, '') = '' OR u.`Name` LIKE CONCAT('%', `RealName`, '%'))
    AND (IFNULL(`Role`, '') = '' OR u.`Role` = `Role`)
    AND (IFNULL(`JoinTime`, '') = '' OR u.`JoinDate` >= `JoinTime`)
    AND (IFNULL(`EndjoinTime`, '') = '' OR u.`JoinDate` < DATE_ADD(`EndjoinTime`, INTERVAL 1 DAY))
  ORDER BY u.`Id`;
END$$

-- Salesmen in service to share a customer with (the page refuses the sharer and repeats).
CREATE PROCEDURE `P_SysUser_Share`(IN `Role` VARCHAR(20), IN `RealName` VARCHAR(255), IN `ShareBy` VARCHAR(20), IN `Customer` VARCHAR(20))
BEGIN
  SELECT u.`Id`, u.`Code`, u.`Name`, r.`Name` AS `RoleName`, u.`Mobile`
  FROM `SysUser` u
  LEFT JOIN `RoleList` r ON r.`Id` = u.`Role`
  LEFT JOIN `Dictionary` d ON d.`Id` = u.`Status`
  WHERE IFNULL(u.`IsDeleted`, 0) = 0 AND IFNULL(d.`Name`, '') <> '离职'
    AND (IFNULL(`RealName`, '') = '' OR u.`Name` LIKE CONCAT('%', `RealName`, '%'))
    AND (IFNULL(`Role`, '') = '' OR u.`Role` = `Role`)
  ORDER BY u.`Id`;
END$$

-- A customer's attachments (idea 1).
CREATE PROCEDURE `P_Attachment`(IN `idea` INT, IN `CustomerId` VARCHAR(20))
BEGIN
  SELECT t.`Id`, t.`Name`, t.`Description`, t.`CustomerId`, t.`UploadTime`, t.`Path`, t.`UploadUser`, u.`Name` AS `UploadUserName`
  FROM `Attachment` t
  LEFT JOIN `SysUser` u ON u.`Id` = t.`UploadUser`
  WHERE `idea` = 1 AND t.`CustomerId` = `CustomerId`
  ORDER BY t.`Id`;
END$$

CREATE PROCEDURE `P_Attachment_I`(IN `Name` VARCHAR(255), IN `Description` TEXT, IN `CustomerId` INT,
  IN `UploadTime` DATETIME, IN `Path` VARCHAR(1000), IN `UploadUser` INT)
BEGIN
  INSERT INTO `Attachment` (`Name`, `Description`, `CustomerId`, `UploadTime`, `Path`, `UploadUser`)
  VALUES (`Name`, `Description`, `CustomerId`, `UploadTime`, `Path`, `UploadUser`);
END$$

CREATE PROCEDURE `P_Attachment_D`(IN `ID` INT)
BEGIN
  DELETE t FROM `Attachment` t WHERE t.`Id` = `ID`;
END$$

DELIMITER ;
