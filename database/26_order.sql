-- Orders: the order list with its search, the product added as an order line, the lines of an
-- order, deleting lines, and the code checks before a new order is saved.

DROP PROCEDURE IF EXISTS `P_Order_List`;
DROP PROCEDURE IF EXISTS `P_OrderProduction_List`;
DROP PROCEDURE IF EXISTS `P_OrderDetail_List`;
DROP PROCEDURE IF EXISTS `P_OrderDetail_Delete`;
DROP PROCEDURE IF EXISTS `Order_RInsert`;

DELIMITER $$

-- Idea 0: orders by part of the code, type, customer, contact, salesman and order date; an empty
-- value means no filter. Ids come with their names.
CREATE PROCEDURE `P_Order_List`(IN `idea` INT, IN `SaleMan` VARCHAR(20), IN `Code` VARCHAR(255),
  IN `Type` VARCHAR(20), IN `CustomerId` VARCHAR(20), IN `LinkManId` VARCHAR(20), IN `Salesman` VARCHAR(20),
  IN `OrderTime` VARCHAR(30))
BEGIN
  SELECT o.`Id`, o.`Code`, o.`Type`, t.`Name` AS `TypeName`, o.`CustomerId`, c.`Name` AS `CustomerName`,
         o.`LinkManId`, l.`Name` AS `LinkManName`, o.`ChanceId`, b.`Name` AS `ChanceName`,
         o.`Salesman`, u.`Name` AS `SalesmanName`, o.`OrderAmount`,
         DATE_FORMAT(o.`OrderTime`, '%Y-%m-%d') AS `OrderTime`
  FROM `OrderList` o
  LEFT JOIN `Dictionary` t ON t.`Id` = o.`Type`
  LEFT JOIN `Customer` c ON c.`Id` = o.`CustomerId`
  LEFT JOIN `LinkMan` l ON l.`Id` = o.`LinkManId`
  LEFT JOIN `BussinessChance` b ON b.`Id` = o.`ChanceId`
  LEFT JOIN `SysUser` u ON u.`Id` = o.`Salesman`
  WHERE IFNULL(o.`IsDeleted`, 0) = 0
    AND (IFNULL(`Code`, '') = '' OR o.`Code` LIKE CONCAT('%', `Code`, '%'))
    AND (IFNULL(`Type`, '') = '' OR o.`Type` = `Type`)
    AND (IFNULL(`CustomerId`, '') = '' OR o.`CustomerId` = `CustomerId`)
    AND (IFNULL(`LinkManId`, '') = '' OR o.`LinkManId` = `LinkManId`)
    AND (IFNULL(`Salesman`, '') = '' OR o.`Salesman` = `Salesman`)
    AND (IFNULL(`OrderTime`, '') = '' OR DATE(o.`OrderTime`) = DATE(`OrderTime`))
  ORDER BY o.`Id` DESC;
END$$

-- Idea 0: the product (id) to add as an order line.
CREATE PROCEDURE `P_OrderProduction_List`(IN `idea` INT, IN `id` VARCHAR(20))
BEGIN
  SELECT p.`Id`, p.`Name`, p.`Code`, p.`PurchasePrice`, p.`Price`
  FROM `Production` p
  WHERE p.`Id` = `id`;
END$$

-- Idea 0: the lines of order OrderId. The edit page reads the columns by position: Id, OrderId,
-- ProductionId, Price, SalePrice, Number, IsDeleted, then the product's name.
CREATE PROCEDURE `P_OrderDetail_List`(IN `idea` INT, IN `OrderId` VARCHAR(20))
BEGIN
  SELECT d.`Id`, d.`OrderId`, d.`ProductionId`, d.`Price`, d.`SalePrice`, d.`Number`, d.`IsDeleted`,
         p.`Name` AS `ProductionName`, d.`SalePrice` * d.`Number` AS `AllPrice`
  FROM `OrderDetail` d
  LEFT JOIN `Production` p ON p.`Id` = d.`ProductionId`
  WHERE d.`OrderId` = `OrderId` AND IFNULL(d.`IsDeleted`, 0) = 0
  ORDER BY d.`Id`;
END$$

-- Idea 0: delete every line of order id; idea 1: delete the line id.
CREATE PROCEDURE `P_OrderDetail_Delete`(IN `idea` INT, IN `id` VARCHAR(20))
BEGIN
  IF `idea` = 0 THEN
    DELETE d FROM `OrderDetail` d WHERE d.`OrderId` = `id`;
  ELSEIF `idea` = 1 THEN
    DELETE d FROM `OrderDetail` d WHERE d.`Id` = `id`;
  END IF;
END$$

-- Idea 0: the order with this code (a row means the code is taken). Idea 1: a deleted order left
-- with this code; idea 2: remove such deleted orders, so that the code can be used again.
CREATE PROCEDURE `Order_RInsert`(IN `idea` INT, IN `Code` VARCHAR(255))
BEGIN
  IF `idea` = 0 THEN
    SELECT o.`Id`, o.`Code` FROM `OrderList` o WHERE o.`Code` = `Code` AND IFNULL(o.`IsDeleted`, 0) = 0;
  ELSEIF `idea` = 1 THEN
    SELECT o.`Id`, o.`Code` FROM `OrderList` o WHERE o.`Code` = `Code` AND o.`IsDeleted` = 1;
  ELSEIF `idea` = 2 THEN
    DELETE d FROM `OrderDetail` d JOIN `OrderList` o ON o.`Id` = d.`OrderId` WHERE o.`Code` = `Code` AND o.`IsDeleted` = 1;
    DELETE o FROM `OrderList` o WHERE o.`Code` = `Code` AND o.`IsDeleted` = 1;
  END IF;
END$$

DELIMITER ;
