-- Inquiries and care plans: the lists with their search filters.
-- An empty or NULL filter means "no filter".

DROP PROCEDURE IF EXISTS `P_Inquery_Search`;
DROP PROCEDURE IF EXISTS `P_CarePlan_Search`;

DELIMITER $$

-- @InqueryPerson is a contact Id; @InqueryTimeFrom/@InqueryTimeTo bound the inquiry time (days).
CREATE PROCEDURE `P_Inquery_Search`(IN `user` INT, IN `CustomerID` VARCHAR(20), IN `Title` VARCHAR(255),
  IN `InqueryPerson` VARCHAR(20), IN `Status` VARCHAR(20), IN `InqueryWay` VARCHAR(20), IN `ContactWay` VARCHAR(255),
  IN `Type` VARCHAR(20), IN `InqueryTimeFrom` VARCHAR(30), IN `InqueryTimeTo` VARCHAR(30))
BEGIN
  SELECT t.`Id`, t.`Title`, c.`Name` AS `CustomerName`, l.`Name` AS `InqueryPersonName`, t.`ContactWay`,
         dw.`Name` AS `InqueryWayName`, dt.`Name` AS `TypeName`, ds.`Name` AS `StatusName`,
         DATE_FORMAT(t.`InqueryTime`, '%Y-%m-%d %H:%i') AS `InqueryTime`
  FROM `Inquery` t
  LEFT JOIN `Customer` c ON c.`Id` = t.`Customer`
  LEFT JOIN `LinkMan` l ON l.`Id` = t.`InqueryPerson`
  LEFT JOIN `Dictionary` dw ON dw.`Id` = t.`InqueryWay`
  LEFT JOIN `Dictionary` dt ON dt.`Id` = t.`Type`
  LEFT JOIN `Dictionary` ds ON ds.`Id` = t.`Status`
  WHERE IFNULL(t.`IsDeleted`, 0) = 0
    AND (IFNULL(`CustomerID`, '') = '' OR t.`Customer` = `CustomerID`)
    AND (IFNULL(`Title`, '') = '' OR t.`Title` LIKE CONCAT('%', `Title`, '%'))
    AND (IFNULL(`InqueryPerson`, '') = '' OR t.`InqueryPerson` = `InqueryPerson`)
    AND (IFNULL(`Status`, '') = '' OR t.`Status` = `Status`)
    AND (IFNULL(`InqueryWay`, '') = '' OR t.`InqueryWay` = `InqueryWay`)
    AND (IFNULL(`ContactWay`, '') = '' OR t.`ContactWay` LIKE CONCAT('%', `ContactWay`, '%'))
    AND (IFNULL(`Type`, '') = '' OR t.`Type` = `Type`)
    AND (IFNULL(`InqueryTimeFrom`, '') = '' OR t.`InqueryTime` >= `InqueryTimeFrom`)
    AND (IFNULL(`InqueryTimeTo`, '') = '' OR t.`InqueryTime` < DATE_ADD(`InqueryTimeTo`, INTERVAL 1 DAY))
  ORDER BY t.`InqueryTime` DESC, t.`Id` DESC;
END$$

-- @Linkman and @ChargePerson are Ids; @PlanStart/@PlanEnd bound the planned start (days).
CREATE PROCEDURE `P_CarePlan_Search`(IN `user` INT, IN `CustomerId` VARCHAR(20), IN `Linkman` VARCHAR(20),
  IN `Linkway` VARCHAR(20), IN `Topic` VARCHAR(255), IN `PlanStart` VARCHAR(30), IN `PlanEnd` VARCHAR(30),
  IN `ChargePerson` VARCHAR(20))
BEGIN
  SELECT t.`Id`, t.`Topic`, c.`Name` AS `CustomerName`, l.`Name` AS `LinkmanName`, dw.`Name` AS `LinkwayName`,
         DATE_FORMAT(t.`PlanStart`, '%Y-%m-%d') AS `PlanStart`, u.`Name` AS `ChargePersonName`
  FROM `CarePlan` t
  LEFT JOIN `Customer` c ON c.`Id` = t.`CustomerId`
  LEFT JOIN `LinkMan` l ON l.`Id` = t.`Linkman`
  LEFT JOIN `Dictionary` dw ON dw.`Id` = t.`Linkway`
  LEFT JOIN `SysUser` u ON u.`Id` = t.`ChargePerson`
  WHERE IFNULL(t.`IsDeleted`, 0) = 0
    AND (IFNULL(`CustomerId`, '') = '' OR t.`CustomerId` = `CustomerId`)
    AND (IFNULL(`Linkman`, '') = '' OR t.`Linkman` = `Linkman`)
    AND (IFNULL(`Linkway`, '') = '' OR t.`Linkway` = `Linkway`)
    AND (IFNULL(`Topic`, '') = '' OR t.`Topic` LIKE CONCAT('%', `Topic`, '%'))
    AND (IFNULL(`PlanStart`, '') = '' OR t.`PlanStart` >= `PlanStart`)
    AND (IFNULL(`PlanEnd`, '') = '' OR t.`PlanStart` < DATE_ADD(`PlanEnd`, INTERVAL 1 DAY))
    AND (IFNULL(`ChargePerson`, '') = '' OR t.`ChargePerson` = `ChargePerson`)
  ORDER BY t.`PlanStart` DESC, t.`Id` DESC;
END$$

DELIMITER ;
