-- Action plans and action records: the lists with their search filters.
-- An empty or NULL filter means "no filter"; @CustomerName carries a customer Id.

DROP PROCEDURE IF EXISTS `P_ActionPlan_Select`;
DROP PROCEDURE IF EXISTS `P_ActionRecord_Select`;

DELIMITER $$

CREATE PROCEDURE `P_ActionPlan_Select`(IN `User` VARCHAR(20), IN `CustomerName` VARCHAR(20), IN `ActionName` VARCHAR(255),
  IN `BeginDate` VARCHAR(30), IN `EndDate` VARCHAR(30), IN `ActionType` VARCHAR(20), IN `ActionWay` VARCHAR(20))
BEGIN
  SELECT t.`Id`, t.`Name`, c.`Name` AS `CustomerName`, l.`Name` AS `ContactName`,
         DATE_FORMAT(t.`ActionTime`, '%Y-%m-%d') AS `ActionTime`, dt.`Name` AS `ActionTypeName`,
         dw.`Name` AS `ActionWayName`, u.`Name` AS `ChargePersonName`
  FROM `ActionPlan` t
  LEFT JOIN `Customer` c ON c.`Id` = t.`CustomerId`
  LEFT JOIN `LinkMan` l ON l.`Id` = t.`ContactWith`
  LEFT JOIN `Dictionary` dt ON dt.`Id` = t.`ActionType`
  LEFT JOIN `Dictionary` dw ON dw.`Id` = t.`ActionWay`
  LEFT JOIN `SysUser` u ON u.`Id` = t.`ChargePerson`
  WHERE IFNULL(t.`IsDeleted`, 0) = 0
    AND (IFNULL(`CustomerName`, '') = '' OR t.`CustomerId` = `CustomerName`)
    AND (IFNULL(`ActionName`, '') = '' OR t.`Name` LIKE CONCAT('%', `ActionName`, '%'))
    AND (IFNULL(`BeginDate`, '') = '' OR t.`ActionTime` >= `BeginDate`)
    AND (IFNULL(`EndDate`, '') = '' OR t.`ActionTime` < DATE_ADD(`EndDate`, INTERVAL 1 DAY))
    AND (IFNULL(`ActionType`, '') = '' OR t.`ActionType` = `ActionType`)
    AND (IFNULL(`ActionWay`, '') = '' OR t.`ActionWay` = `ActionWay`)
  ORDER BY t.`ActionTime` DESC, t.`Id` DESC;
END$$

-- @CstId is '' when the list is opened for one customer and 'S' from the search form.
CREATE PROCEDURE `P_ActionRecord_Select`(IN `User` VARCHAR(20), IN `CustomerName` VARCHAR(20), IN `ActionName` VARCHAR(255),
  IN `BeginDate` VARCHAR(30), IN `EndDate` VARCHAR(30), IN `ActionType` VARCHAR(20), IN `ActionWay` VARCHAR(20),
  IN `ActionResult` VARCHAR(20), IN `CstId` VARCHAR(20))
BEGIN
  SELECT t.`Id`, t.`Name`, c.`Name` AS `CustomerName`, b.`Name` AS `ChanceName`, l.`Name` AS `ContactName`,
         DATE_FORMAT(t.`ActionTime`, '%Y-%m-%d') AS `ActionTime`, dt.`Name` AS `ActionTypeName`,
         dw.`Name` AS `ActionWayName`, dr.`Name` AS `ResultName`, u.`Name` AS `ChargePersonName`
  FROM `ActionRecord` t
  LEFT JOIN `Customer` c ON c.`Id` = t.`CustomerId`
  LEFT JOIN `BussinessChance` b ON b.`Id` = t.`ChanceId`
  LEFT JOIN `LinkMan` l ON l.`Id` = t.`ContactWith`
  LEFT JOIN `Dictionary` dt ON dt.`Id` = t.`ActionType`
  LEFT JOIN `Dictionary` dw ON dw.`Id` = t.`ActionWay`
  LEFT JOIN `Dictionary` dr ON dr.`Id` = t.`Result`
  LEFT JOIN `SysUser` u ON u.`Id` = t.`ChargePerson`
  WHERE IFNULL(t.`IsDeleted`, 0) = 0
    AND (IFNULL(`CustomerName`, '') = '' OR t.`CustomerId` = `CustomerName`)
    AND (IFNULL(`ActionName`, '') = '' OR t.`Name` LIKE CONCAT('%', `ActionName`, '%'))
    AND (IFNULL(`BeginDate`, '') = '' OR t.`ActionTime` >= `BeginDate`)
    AND (IFNULL(`EndDate`, '') = '' OR t.`ActionTime` < DATE_ADD(`EndDate`, INTERVAL 1 DAY))
    AND (IFNULL(`ActionType`, '') = '' OR t.`ActionType` = `ActionType`)
    AND (IFNULL(`ActionWay`, '') = '' OR t.`ActionWay` = `ActionWay`)
    AND (IFNULL(`ActionResult`, '') = '' OR t.`Result` = `ActionResult`)
  ORDER BY t.`ActionTime` DESC, t.`Id` DESC;
END$$

DELIMITER ;
