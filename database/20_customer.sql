-- Customers: keyword columns, button powers, customer lists, shares, favourites, salesman
-- pickers and attachments.

DROP PROCEDURE IF EXISTS `P_SysTable_Select`;
DROP PROCEDURE IF EXISTS `P_RolePowerList_Button`;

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

DELIMITER ;
