-- Reports: the procedures that fill the report data sets (Report.cs). Result columns are the
-- fields of the .rdlc views in 002_CRM/src/Report/. Columns are always written with a table alias,
-- so a bare name is a parameter. Orders count when not deleted; their date is OrderTime.

DROP FUNCTION IF EXISTS `F_ReportDate`;
DELIMITER $$
-- A date typed on a page (yyyy-MM-dd, yyyy/M/d or M/d/yyyy); NULL when empty or unreadable.
CREATE FUNCTION `F_ReportDate`(`s` VARCHAR(50)) RETURNS DATE
BEGIN
  DECLARE d VARCHAR(50) DEFAULT SUBSTRING_INDEX(TRIM(`s`), ' ', 1);
  IF d REGEXP '^[0-9]{4}[-/][0-9]{1,2}[-/][0-9]{1,2}$' THEN RETURN STR_TO_DATE(REPLACE(d, '/', '-'), '%Y-%m-%d'); END IF;
  IF d REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN RETURN STR_TO_DATE(d, '%m/%d/%Y'); END IF;
  RETURN NULL;
END$$
DELIMITER ;

-- Staff reports. idea 1: every user with counts of customers, sales chances and action records;
-- 2: the customers of user id; 3: the sales chances of user id (started in the range when given);
-- 4: action plans and records per user in the range ActiontimeF..ActiontimeS (either end open);
-- 5: the plans and records of user id. Called by position: keep the parameter order.
DROP PROCEDURE IF EXISTS `P_Sysuser_Report`;
DELIMITER $$
CREATE PROCEDURE `P_Sysuser_Report`(IN `idea` INT, IN `id` VARCHAR(50), IN `ActiontimeF` VARCHAR(50), IN `ActiontimeS` VARCHAR(50))
BEGIN
  DECLARE f DATE DEFAULT F_ReportDate(`ActiontimeF`);
  DECLARE t DATE DEFAULT F_ReportDate(`ActiontimeS`);
  IF `idea` = 1 THEN
    SELECT u.`Id`, u.`Code`, u.`Name`,
      (SELECT COUNT(*) FROM `Customer` c WHERE c.`SalesMan` = u.`Id` AND IFNULL(c.`IsDeleted`, 0) = 0) AS `CustomerNum`,
      (SELECT COUNT(*) FROM `BussinessChance` b WHERE b.`Salesman` = u.`Id` AND IFNULL(b.`IsDeleted`, 0) = 0) AS `ChanceNum`,
      (SELECT COUNT(*) FROM `ActionRecord` a WHERE a.`ChargePerson` = u.`Id` AND IFNULL(a.`IsDeleted`, 0) = 0) AS `ActionNum`,
      (SELECT MAX(a.`ActionTime`) FROM `ActionRecord` a WHERE a.`ChargePerson` = u.`Id` AND IFNULL(a.`IsDeleted`, 0) = 0) AS `LastActionTime`
    FROM `SysUser` u WHERE IFNULL(u.`IsDeleted`, 0) = 0 ORDER BY u.`Id`;
  ELSEIF `idea` = 2 THEN
    SELECT c.`Id`, c.`Code`, c.`Name`, p.`provinceName` AS `ProvinceName`, c.`Telephone`, c.`Address`, c.`CreatedTime`
    FROM `Customer` c LEFT JOIN `Province` p ON p.`provinceId` = c.`Province`
    WHERE c.`SalesMan` = `id` AND IFNULL(c.`IsDeleted`, 0) = 0 ORDER BY c.`Id`;
  ELSEIF `idea` = 3 THEN
    SELECT b.`Id`, b.`Code`, b.`Name`, c.`Name` AS `CustomerName`, d.`Name` AS `PhaseName`, b.`SaleAmount`, b.`StartFrom`, b.`PlanToEnd`
    FROM `BussinessChance` b LEFT JOIN `Customer` c ON c.`Id` = b.`CustomerId` LEFT JOIN `Dictionary` d ON d.`Id` = b.`Phase`
    WHERE b.`Salesman` = `id` AND IFNULL(b.`IsDeleted`, 0) = 0
      AND (f IS NULL OR b.`StartFrom` >= f) AND (t IS NULL OR b.`StartFrom` < t + INTERVAL 1 DAY)
    ORDER BY b.`Id`;
  ELSEIF `idea` = 4 THEN
    SELECT u.`Id`, u.`Code`, u.`Name`,
      (SELECT COUNT(*) FROM `ActionPlan` a WHERE a.`ChargePerson` = u.`Id` AND IFNULL(a.`IsDeleted`, 0) = 0
         AND (f IS NULL OR a.`ActionTime` >= f) AND (t IS NULL OR a.`ActionTime` < t + INTERVAL 1 DAY)) AS `PlanNum`,
      (SELECT COUNT(*) FROM `ActionRecord` a WHERE a.`ChargePerson` = u.`Id` AND IFNULL(a.`IsDeleted`, 0) = 0
         AND (f IS NULL OR a.`ActionTime` >= f) AND (t IS NULL OR a.`ActionTime` < t + INTERVAL 1 DAY)) AS `RecordNum`
    FROM `SysUser` u WHERE IFNULL(u.`IsDeleted`, 0) = 0 ORDER BY u.`Id`;
  ELSEIF `idea` = 5 THEN
    SELECT '行动计划' AS `Kind`, a.`Name`, c.`Name` AS `CustomerName`, a.`ActionTime`, dt.`Name` AS `ActionTypeName`, dw.`Name` AS `ActionWayName`
    FROM `ActionPlan` a LEFT JOIN `Customer` c ON c.`Id` = a.`CustomerId`
      LEFT JOIN `Dictionary` dt ON dt.`Id` = a.`ActionType` LEFT JOIN `Dictionary` dw ON dw.`Id` = a.`ActionWay`
    WHERE a.`ChargePerson` = `id` AND IFNULL(a.`IsDeleted`, 0) = 0
      AND (f IS NULL OR a.`ActionTime` >= f) AND (t IS NULL OR a.`ActionTime` < t + INTERVAL 1 DAY)
    UNION ALL
    SELECT '行动记录', a.`Name`, c.`Name`, a.`ActionTime`, dt.`Name`, dw.`Name`
    FROM `ActionRecord` a LEFT JOIN `Customer` c ON c.`Id` = a.`CustomerId`
      LEFT JOIN `Dictionary` dt ON dt.`Id` = a.`ActionType` LEFT JOIN `Dictionary` dw ON dw.`Id` = a.`ActionWay`
    WHERE a.`ChargePerson` = `id` AND IFNULL(a.`IsDeleted`, 0) = 0
      AND (f IS NULL OR a.`ActionTime` >= f) AND (t IS NULL OR a.`ActionTime` < t + INTERVAL 1 DAY)
    ORDER BY 4 DESC;
  END IF;
END$$
DELIMITER ;

-- Customer analysis: customers counted per value of the Customer column named by type (a province
-- code or a dictionary id; '' where unset). TypeId is that value, TypeName its name.
DROP PROCEDURE IF EXISTS `Report_CustomerAnalysis`;
DELIMITER $$
CREATE PROCEDURE `Report_CustomerAnalysis`(IN `type` VARCHAR(50))
BEGIN
  SELECT g.`TypeId`,
    IFNULL(IF(`type` = 'Province', (SELECT p.`provinceName` FROM `Province` p WHERE p.`provinceId` = g.`TypeId` LIMIT 1),
                                  (SELECT d.`Name` FROM `Dictionary` d WHERE CAST(d.`Id` AS CHAR) = g.`TypeId`)), '未填写') AS `TypeName`,
    COUNT(*) AS `CustomerNum`
  FROM (SELECT IFNULL(CASE `type` WHEN 'Province' THEN c.`Province` WHEN 'Loyalty' THEN c.`Loyalty`
          WHEN 'RegisteredCapital' THEN c.`RegisteredCapital` WHEN 'EnterpriseNature' THEN c.`EnterpriseNature`
          WHEN 'BelongTo' THEN c.`BelongTo` WHEN 'Reputation' THEN c.`Reputation`
          WHEN 'ParentIndustry' THEN c.`ParentIndustry` WHEN 'ParentType' THEN c.`ParentType` END, '') AS `TypeId`
        FROM `Customer` c WHERE IFNULL(c.`IsDeleted`, 0) = 0
          AND `type` IN ('Province', 'Loyalty', 'RegisteredCapital', 'EnterpriseNature', 'BelongTo', 'Reputation', 'ParentIndustry', 'ParentType')) g
  GROUP BY g.`TypeId` ORDER BY 3 DESC, 1;
END$$
DELIMITER ;

-- The customers of one group of Report_CustomerAnalysis, created in the year given, or in the
-- month or quarter given of this year (all when none is given).
DROP PROCEDURE IF EXISTS `Report_CusomerAnalysisDetail`;
DELIMITER $$
CREATE PROCEDURE `Report_CusomerAnalysisDetail`(IN `Type` VARCHAR(50), IN `TypeId` VARCHAR(50), IN `year` VARCHAR(10), IN `month` VARCHAR(10), IN `quarter` VARCHAR(10))
BEGIN
  SELECT g.`Id`, g.`Code`, g.`Name`,
    IFNULL(IF(`Type` = 'Province', (SELECT p.`provinceName` FROM `Province` p WHERE p.`provinceId` = g.`TypeId` LIMIT 1),
                                  (SELECT d.`Name` FROM `Dictionary` d WHERE CAST(d.`Id` AS CHAR) = g.`TypeId`)), '未填写') AS `TypeName`,
    u.`Name` AS `SalesManName`, g.`Telephone`, g.`CreatedTime`
  FROM (SELECT c.*, IFNULL(CASE `Type` WHEN 'Province' THEN c.`Province` WHEN 'Loyalty' THEN c.`Loyalty`
          WHEN 'RegisteredCapital' THEN c.`RegisteredCapital` WHEN 'EnterpriseNature' THEN c.`EnterpriseNature`
          WHEN 'BelongTo' THEN c.`BelongTo` WHEN 'Reputation' THEN c.`Reputation`
          WHEN 'ParentIndustry' THEN c.`ParentIndustry` WHEN 'ParentType' THEN c.`ParentType` END, '') AS `TypeId`
        FROM `Customer` c WHERE IFNULL(c.`IsDeleted`, 0) = 0) g
    LEFT JOIN `SysUser` u ON u.`Id` = g.`SalesMan`
  WHERE g.`TypeId` = IFNULL(`TypeId`, '')
    AND (IFNULL(`year`, '') = '' OR YEAR(g.`CreatedTime`) = `year`)
    AND (IFNULL(`month`, '') = '' OR (YEAR(g.`CreatedTime`) = YEAR(CURDATE()) AND MONTH(g.`CreatedTime`) = `month`))
    AND (IFNULL(`quarter`, '') = '' OR (YEAR(g.`CreatedTime`) = YEAR(CURDATE()) AND QUARTER(g.`CreatedTime`) = `quarter`))
  ORDER BY g.`Id`;
END$$
DELIMITER ;

-- Sales per customer in Year (and Month when given). idea 1: one row per customer with orders,
-- customers narrowed by EnterpriseNature and RegisteredCapital (dictionary ids) when given;
-- 2: the orders of customer Customer (an id).
DROP PROCEDURE IF EXISTS `Report_CustomerByMonth`;
DELIMITER $$
CREATE PROCEDURE `Report_CustomerByMonth`(IN `idea` INT, IN `Customer` VARCHAR(50), IN `Year` VARCHAR(10), IN `Month` VARCHAR(10), IN `EnterpriseNature` VARCHAR(50), IN `RegisteredCapital` VARCHAR(50))
BEGIN
  IF `idea` = 1 THEN
    SELECT c.`Id` AS `CustomerId`, c.`Name` AS `CustomerName`, COUNT(*) AS `OrderNum`, SUM(o.`OrderAmount`) AS `OrderAmount`
    FROM `OrderList` o JOIN `Customer` c ON c.`Id` = o.`CustomerId`
    WHERE IFNULL(o.`IsDeleted`, 0) = 0
      AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`) AND (IFNULL(`Month`, '') = '' OR MONTH(o.`OrderTime`) = `Month`)
      AND (IFNULL(`EnterpriseNature`, '') = '' OR c.`EnterpriseNature` = `EnterpriseNature`)
      AND (IFNULL(`RegisteredCapital`, '') = '' OR c.`RegisteredCapital` = `RegisteredCapital`)
    GROUP BY c.`Id`, c.`Name` ORDER BY 4 DESC, 1;
  ELSEIF `idea` = 2 THEN
    SELECT o.`Id`, o.`Code`, o.`OrderTime`, c.`Name` AS `CustomerName`, u.`Name` AS `SalesmanName`, o.`OrderAmount`
    FROM `OrderList` o LEFT JOIN `Customer` c ON c.`Id` = o.`CustomerId` LEFT JOIN `SysUser` u ON u.`Id` = o.`Salesman`
    WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND o.`CustomerId` = `Customer`
      AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`) AND (IFNULL(`Month`, '') = '' OR MONTH(o.`OrderTime`) = `Month`)
    ORDER BY o.`OrderTime`, o.`Id`;
  END IF;
END$$
DELIMITER ;

-- Sales per product (order lines: quantity and SalePrice x quantity) in Year (and Month when
-- given). idea 1: one row per product sold, narrowed by product Type (a dictionary id) when given;
-- 2: the order lines of product Product (an id).
DROP PROCEDURE IF EXISTS `Report_ProductByMonth`;
DELIMITER $$
CREATE PROCEDURE `Report_ProductByMonth`(IN `idea` INT, IN `Product` VARCHAR(50), IN `Year` VARCHAR(10), IN `Month` VARCHAR(10), IN `Type` VARCHAR(50))
BEGIN
  IF `idea` = 1 THEN
    SELECT p.`Id` AS `ProductId`, p.`Name` AS `ProductName`, d.`Name` AS `TypeName`,
      SUM(l.`Number`) AS `SaleNumber`, SUM(l.`SalePrice` * l.`Number`) AS `SaleAmount`
    FROM `OrderDetail` l JOIN `OrderList` o ON o.`Id` = l.`OrderId` JOIN `Production` p ON p.`Id` = l.`ProductionId`
      LEFT JOIN `Dictionary` d ON d.`Id` = p.`Type`
    WHERE IFNULL(l.`IsDeleted`, 0) = 0 AND IFNULL(o.`IsDeleted`, 0) = 0
      AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`) AND (IFNULL(`Month`, '') = '' OR MONTH(o.`OrderTime`) = `Month`)
      AND (IFNULL(`Type`, '') = '' OR p.`Type` = `Type`)
    GROUP BY p.`Id`, p.`Name`, d.`Name` ORDER BY 5 DESC, 1;
  ELSEIF `idea` = 2 THEN
    SELECT o.`Id`, o.`Code`, o.`OrderTime`, c.`Name` AS `CustomerName`, l.`Number`, l.`SalePrice`, l.`SalePrice` * l.`Number` AS `Amount`
    FROM `OrderDetail` l JOIN `OrderList` o ON o.`Id` = l.`OrderId` LEFT JOIN `Customer` c ON c.`Id` = o.`CustomerId`
    WHERE IFNULL(l.`IsDeleted`, 0) = 0 AND IFNULL(o.`IsDeleted`, 0) = 0 AND l.`ProductionId` = `Product`
      AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`) AND (IFNULL(`Month`, '') = '' OR MONTH(o.`OrderTime`) = `Month`)
    ORDER BY o.`OrderTime`, o.`Id`;
  END IF;
END$$
DELIMITER ;

-- Sales per region (the customer's province) in Year (and Month when given). idea 1: one row per
-- province with orders (RegionId the province code, '' where unset); 2: the orders of the customers
-- of province Region.
DROP PROCEDURE IF EXISTS `Report_RegionByMonth`;
DELIMITER $$
CREATE PROCEDURE `Report_RegionByMonth`(IN `idea` INT, IN `Region` VARCHAR(50), IN `Year` VARCHAR(10), IN `Month` VARCHAR(10))
BEGIN
  IF `idea` = 1 THEN
    SELECT IFNULL(c.`Province`, '') AS `RegionId`, IFNULL(MAX(p.`provinceName`), '未填写') AS `RegionName`,
      COUNT(*) AS `OrderNum`, SUM(o.`OrderAmount`) AS `OrderAmount`
    FROM `OrderList` o JOIN `Customer` c ON c.`Id` = o.`CustomerId` LEFT JOIN `Province` p ON p.`provinceId` = c.`Province`
    WHERE IFNULL(o.`IsDeleted`, 0) = 0
      AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`) AND (IFNULL(`Month`, '') = '' OR MONTH(o.`OrderTime`) = `Month`)
    GROUP BY IFNULL(c.`Province`, '') ORDER BY 4 DESC, 1;
  ELSEIF `idea` = 2 THEN
    SELECT o.`Id`, o.`Code`, o.`OrderTime`, c.`Name` AS `CustomerName`, u.`Name` AS `SalesmanName`, o.`OrderAmount`
    FROM `OrderList` o JOIN `Customer` c ON c.`Id` = o.`CustomerId` LEFT JOIN `SysUser` u ON u.`Id` = o.`Salesman`
    WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND IFNULL(c.`Province`, '') = IFNULL(`Region`, '')
      AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`) AND (IFNULL(`Month`, '') = '' OR MONTH(o.`OrderTime`) = `Month`)
    ORDER BY o.`OrderTime`, o.`Id`;
  END IF;
END$$
DELIMITER ;

-- Sales per salesman in Year (and Month when given). idea 1: every user (Sales 'S' or NULL: all),
-- narrowed by Region: '' all, 'R' users without a region, else a 销售大区 dictionary id;
-- 2: the orders of the salesman whose name is Sales.
DROP PROCEDURE IF EXISTS `Report_SalesByMonth`;
DELIMITER $$
CREATE PROCEDURE `Report_SalesByMonth`(IN `idea` INT, IN `Year` VARCHAR(10), IN `Month` VARCHAR(10), IN `Sales` VARCHAR(255), IN `Region` VARCHAR(50))
BEGIN
  IF `idea` = 1 THEN
    SELECT u.`Id`, u.`Name` AS `SalesmanName`, d.`Name` AS `RegionName`, COUNT(o.`Id`) AS `OrderNum`, IFNULL(SUM(o.`OrderAmount`), 0) AS `OrderAmount`
    FROM `SysUser` u LEFT JOIN `Dictionary` d ON d.`Id` = u.`Region`
      LEFT JOIN `OrderList` o ON o.`Salesman` = u.`Id` AND IFNULL(o.`IsDeleted`, 0) = 0
        AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`) AND (IFNULL(`Month`, '') = '' OR MONTH(o.`OrderTime`) = `Month`)
    WHERE IFNULL(u.`IsDeleted`, 0) = 0
      AND (IFNULL(`Region`, '') = '' OR (`Region` = 'R' AND u.`Region` IS NULL) OR u.`Region` = `Region`)
    GROUP BY u.`Id`, u.`Name`, d.`Name` ORDER BY 5 DESC, 1;
  ELSEIF `idea` = 2 THEN
    SELECT o.`Id`, o.`Code`, o.`OrderTime`, c.`Name` AS `CustomerName`, u.`Name` AS `SalesmanName`, o.`OrderAmount`
    FROM `OrderList` o JOIN `SysUser` u ON u.`Id` = o.`Salesman` LEFT JOIN `Customer` c ON c.`Id` = o.`CustomerId`
    WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND u.`Name` = `Sales`
      AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`) AND (IFNULL(`Month`, '') = '' OR MONTH(o.`OrderTime`) = `Month`)
    ORDER BY o.`OrderTime`, o.`Id`;
  END IF;
END$$
DELIMITER ;

-- Monthly trend of Year. idea 1: the twelve months with order count, amount and the amount of the
-- same month a year before; 2: the orders of month Month of Year.
DROP PROCEDURE IF EXISTS `Report_MonthSales`;
DELIMITER $$
CREATE PROCEDURE `Report_MonthSales`(IN `idea` INT, IN `Year` VARCHAR(10), IN `Month` VARCHAR(10))
BEGIN
  IF `idea` = 1 THEN
    SELECT m.`Month`,
      (SELECT COUNT(*) FROM `OrderList` o WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND YEAR(o.`OrderTime`) = `Year` AND MONTH(o.`OrderTime`) = m.`Month`) AS `OrderNum`,
      (SELECT IFNULL(SUM(o.`OrderAmount`), 0) FROM `OrderList` o WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND YEAR(o.`OrderTime`) = `Year` AND MONTH(o.`OrderTime`) = m.`Month`) AS `OrderAmount`,
      (SELECT IFNULL(SUM(o.`OrderAmount`), 0) FROM `OrderList` o WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND YEAR(o.`OrderTime`) = `Year` - 1 AND MONTH(o.`OrderTime`) = m.`Month`) AS `LastYearAmount`
    FROM (SELECT 1 AS `Month` UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6
          UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9 UNION ALL SELECT 10 UNION ALL SELECT 11 UNION ALL SELECT 12) m
    ORDER BY 1;
  ELSEIF `idea` = 2 THEN
    SELECT o.`Id`, o.`Code`, o.`OrderTime`, c.`Name` AS `CustomerName`, u.`Name` AS `SalesmanName`, o.`OrderAmount`
    FROM `OrderList` o LEFT JOIN `Customer` c ON c.`Id` = o.`CustomerId` LEFT JOIN `SysUser` u ON u.`Id` = o.`Salesman`
    WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND YEAR(o.`OrderTime`) = `Year` AND MONTH(o.`OrderTime`) = `Month`
    ORDER BY o.`OrderTime`, o.`Id`;
  END IF;
END$$
DELIMITER ;

-- Yearly sales. idea 1: one row per year with orders (all years; Year narrows when given);
-- 2: the months of Year. Called by position: keep the parameter order.
DROP PROCEDURE IF EXISTS `Report_YearSales`;
DELIMITER $$
CREATE PROCEDURE `Report_YearSales`(IN `idea` INT, IN `Year` VARCHAR(10))
BEGIN
  IF `idea` = 1 THEN
    SELECT YEAR(o.`OrderTime`) AS `Year`, COUNT(*) AS `OrderNum`, SUM(o.`OrderAmount`) AS `OrderAmount`
    FROM `OrderList` o
    WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND (IFNULL(`Year`, '') = '' OR YEAR(o.`OrderTime`) = `Year`)
    GROUP BY YEAR(o.`OrderTime`) ORDER BY 1;
  ELSEIF `idea` = 2 THEN
    SELECT MONTH(o.`OrderTime`) AS `Month`, COUNT(*) AS `OrderNum`, SUM(o.`OrderAmount`) AS `OrderAmount`
    FROM `OrderList` o
    WHERE IFNULL(o.`IsDeleted`, 0) = 0 AND YEAR(o.`OrderTime`) = `Year`
    GROUP BY MONTH(o.`OrderTime`) ORDER BY 1;
  END IF;
END$$
DELIMITER ;

-- Sales funnel: the sales chances started on or after startFrom, per 销售阶段 phase (every phase,
-- in dictionary order); each row carries startFrom (yyyy-MM-dd) and the phase id dicId for the
-- drill-through.
DROP PROCEDURE IF EXISTS `P_SaleFunnelReport`;
DELIMITER $$
CREATE PROCEDURE `P_SaleFunnelReport`(IN `startFrom` DATETIME)
BEGIN
  SELECT d.`Id` AS `dicId`, d.`Name` AS `PhaseName`, COUNT(b.`Id`) AS `ChanceNum`, IFNULL(SUM(b.`SaleAmount`), 0) AS `SaleAmount`,
    DATE_FORMAT(`startFrom`, '%Y-%m-%d') AS `startFrom`
  FROM `Dictionary` d
    LEFT JOIN `BussinessChance` b ON b.`Phase` = d.`Id` AND IFNULL(b.`IsDeleted`, 0) = 0 AND b.`StartFrom` >= `startFrom`
  WHERE d.`ParentId` = (SELECT p.`Id` FROM `Dictionary` p WHERE p.`Name` = '销售阶段' AND p.`ParentId` = 0 LIMIT 1)
    AND IFNULL(d.`IsDeleted`, 0) = 0
  GROUP BY d.`Id`, d.`Name` ORDER BY 1;
END$$
DELIMITER ;

-- The sales chances of phase dicId started on or after startFrom. Called by position (the caller
-- names the second parameter @@dicId): keep the parameter order.
DROP PROCEDURE IF EXISTS `P_Report_GetBizChancePhaseDetail`;
DELIMITER $$
CREATE PROCEDURE `P_Report_GetBizChancePhaseDetail`(IN `startFrom` DATETIME, IN `dicId` INT)
BEGIN
  SELECT b.`Id`, b.`Code`, b.`Name`, c.`Name` AS `CustomerName`, u.`Name` AS `SalesmanName`, b.`SaleAmount`, b.`StartFrom`, b.`PlanToEnd`, b.`HitRate`
  FROM `BussinessChance` b LEFT JOIN `Customer` c ON c.`Id` = b.`CustomerId` LEFT JOIN `SysUser` u ON u.`Id` = b.`Salesman`
  WHERE IFNULL(b.`IsDeleted`, 0) = 0 AND b.`Phase` = `dicId` AND b.`StartFrom` >= `startFrom`
  ORDER BY b.`StartFrom`, b.`Id`;
END$$
DELIMITER ;
