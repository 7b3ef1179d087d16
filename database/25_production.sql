-- Products: the product list with its search, and the check before deleting a product.

DROP PROCEDURE IF EXISTS `P_Production_list`;
DROP PROCEDURE IF EXISTS `P_CanDeleteProduction`;

DELIMITER $$

-- Idea 0: products whose name, code, model and article number contain the given texts (an empty
-- text matches all), with the names of their type and unit.
CREATE PROCEDURE `P_Production_list`(IN `idea` INT, IN `Name` VARCHAR(255), IN `Code` VARCHAR(255),
  IN `ModelNo` VARCHAR(255), IN `ArtNo` VARCHAR(255))
BEGIN
  SELECT p.`Id`, p.`Name`, p.`Code`, p.`Description`, p.`ModelNo`, p.`ArtNo`, p.`Number`, p.`Type`,
         t.`Name` AS `TypeName`, p.`Unit`, u.`Name` AS `UnitName`, p.`Price`, p.`PurchasePrice`, p.`Photo`,
         p.`CreatedBy`, p.`CreatedTime`
  FROM `Production` p
  LEFT JOIN `Dictionary` t ON t.`Id` = p.`Type`
  LEFT JOIN `Dictionary` u ON u.`Id` = p.`Unit`
  WHERE IFNULL(p.`IsDeleted`, 0) = 0
    AND (IFNULL(`Name`, '') = '' OR p.`Name` LIKE CONCAT('%', `Name`, '%'))
    AND (IFNULL(`Code`, '') = '' OR p.`Code` LIKE CONCAT('%', `Code`, '%'))
    AND (IFNULL(`ModelNo`, '') = '' OR p.`ModelNo` LIKE CONCAT('%', `ModelNo`, '%'))
    AND (IFNULL(`ArtNo`, '') = '' OR p.`ArtNo` LIKE CONCAT('%', `ArtNo`, '%'))
  ORDER BY p.`Id` DESC;
END$$

-- How many order lines and sales chances use the product; 0 means it may be deleted.
CREATE PROCEDURE `P_CanDeleteProduction`(IN `Production` VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM `OrderDetail` d WHERE d.`ProductionId` = `Production` AND IFNULL(d.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `BussinessChance` c WHERE c.`Production` = `Production` AND IFNULL(c.`IsDeleted`, 0) = 0) AS `Count`;
END$$

DELIMITER ;
