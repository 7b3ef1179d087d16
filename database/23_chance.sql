-- Sales chances: the list with its filters, the check of a code, and the delete guard.

DROP PROCEDURE IF EXISTS `P_BussinessChance_list`;
DROP PROCEDURE IF EXISTS `P_CanDeleteBussinessChance`;

DELIMITER $$

-- idea 0: the list; @keywords names a text column (from P_SysTable_Select) searched for @condition,
-- @StartTime/@EndTime bound the chance's start and planned end, @Customer is a customer Id.
-- idea 2: the chances whose code is @Code.
CREATE PROCEDURE `P_BussinessChance_list`(IN `idea` INT, IN `user` VARCHAR(20), IN `keywords` VARCHAR(100),
  IN `condition` VARCHAR(255), IN `StartTime` VARCHAR(30), IN `EndTime` VARCHAR(30), IN `Customer` VARCHAR(20),
  IN `CreateBy` VARCHAR(20), IN `Code` VARCHAR(255))
BEGIN
  IF `idea` = 2 THEN
    SELECT t.`Id`, t.`Code`, t.`Name` FROM `BussinessChance` t
    WHERE t.`Code` = `Code` AND IFNULL(t.`IsDeleted`, 0) = 0;
  ELSE
    SELECT t.`Id`, t.`Code`, t.`Name`, c.`Name` AS `CustomerName`, dp.`Name` AS `PhaseName`,
           di.`Name` AS `ImportanceName`, t.`SaleAmount`, t.`HitRate`,
           DATE_FORMAT(t.`PlanToEnd`, '%Y-%m-%d') AS `PlanToEnd`, u.`Name` AS `SalesmanName`
    FROM `BussinessChance` t
    LEFT JOIN `Customer` c ON c.`Id` = t.`CustomerId`
    LEFT JOIN `Dictionary` dp ON dp.`Id` = t.`Phase`
    LEFT JOIN `Dictionary` di ON di.`Id` = t.`Importance`
    LEFT JOIN `SysUser` u ON u.`Id` = t.`Salesman`
    WHERE IFNULL(t.`IsDeleted`, 0) = 0
      AND (IFNULL(`condition`, '') = '' OR IFNULL(`keywords`, '') = ''
           OR (CASE `keywords` WHEN 'Name' THEN t.`Name` WHEN 'Code' THEN t.`Code` WHEN 'HitRate' THEN t.`HitRate`
                 WHEN 'Summary' THEN t.`Summary` WHEN 'Analysis' THEN t.`Analysis` END) LIKE CONCAT('%', `condition`, '%'))
      AND (IFNULL(`StartTime`, '') = '' OR t.`StartFrom` >= `StartTime`)
      AND (IFNULL(`EndTime`, '') = '' OR t.`PlanToEnd` < DATE_ADD(`EndTime`, INTERVAL 1 DAY))
      AND (IFNULL(`Customer`, '') = '' OR t.`CustomerId` = `Customer`)
      AND (IFNULL(`CreateBy`, '') = '' OR t.`CreatedBy` = `CreateBy`)
      AND (IFNULL(`Code`, '') = '' OR t.`Code` = `Code`)
    ORDER BY t.`Id` DESC;
  END IF;
END$$

-- Only a chance without orders may be deleted: the number of orders naming it ("0" = deletable).
-- OrderDA.CanDeleteOrder calls it with @OrderListId alone: no chance given, so "0".
CREATE PROCEDURE `P_CanDeleteBussinessChance`(IN `BussinessChance` VARCHAR(20), IN `OrderListId` VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS `Orders` FROM `OrderList` o
  WHERE o.`ChanceId` = `BussinessChance` AND IFNULL(o.`IsDeleted`, 0) = 0;
END$$

DELIMITER ;
