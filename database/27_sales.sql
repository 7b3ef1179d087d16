-- Salespeople (users): the user list with its search, and the check before deleting a user.

DROP PROCEDURE IF EXISTS `P_SysUser_list`;
DROP PROCEDURE IF EXISTS `P_CanDelSysUser`;

DELIMITER $$

-- Idea 2: users by part of the name, role, part of the code, join date range, and a text column
-- (keywords, one of the SysUser text columns listed in SysTable) containing condition; empty means
-- no filter. Ids come with the names of their role, dictionary entries and supervisor.
CREATE PROCEDURE `P_SysUser_list`(IN `idea` INT, IN `RealName` VARCHAR(255), IN `Role` VARCHAR(20),
  IN `Code` VARCHAR(255), IN `JoinTime` VARCHAR(30), IN `EndjoinTime` VARCHAR(30),
  IN `keywords` VARCHAR(100), IN `condition` VARCHAR(255))
BEGIN
  SELECT u.`Id`, u.`Name`, u.`Code`, u.`UserName`, u.`Gender`, IF(u.`Gender`, '男', '女') AS `GenderName`,
         u.`Role`, r.`Name` AS `RoleName`, u.`Region`, dr.`Name` AS `RegionName`,
         u.`Status`, ds.`Name` AS `StatusName`, u.`Capacity`, dc.`Name` AS `CapacityName`,
         u.`Supervisor`, s.`Name` AS `SupervisorName`, DATE_FORMAT(u.`JoinDate`, '%Y-%m-%d') AS `JoinDate`,
         u.`Telephone`, u.`Mobile`, u.`Email`, u.`Address`
  FROM `SysUser` u
  LEFT JOIN `RoleList` r ON r.`Id` = u.`Role`
  LEFT JOIN `Dictionary` dr ON dr.`Id` = u.`Region`
  LEFT JOIN `Dictionary` ds ON ds.`Id` = u.`Status`
  LEFT JOIN `Dictionary` dc ON dc.`Id` = u.`Capacity`
  LEFT JOIN `SysUser` s ON s.`Id` = u.`Supervisor`
  WHERE IFNULL(u.`IsDeleted`, 0) = 0
    AND (IFNULL(`RealName`, '') = '' OR u.`Name` LIKE CONCAT('%', `RealName`, '%'))
    AND (IFNULL(`Role`, '') = '' OR u.`Role` = `Role`)
    AND (IFNULL(`Code`, '') = '' OR u.`Code` LIKE CONCAT('%', `Code`, '%'))
    AND (IFNULL(`JoinTime`, '') = '' OR u.`JoinDate` >= `JoinTime`)
    AND (IFNULL(`EndjoinTime`, '') = '' OR u.`JoinDate` < DATE_ADD(`EndjoinTime`, INTERVAL 1 DAY))
    AND (IFNULL(`keywords`, '') = '' OR IFNULL(`condition`, '') = ''
         OR (CASE `keywords`
               WHEN 'Name' THEN u.`Name` WHEN 'Code' THEN u.`Code` WHEN 'Province' THEN u.`Province`
               WHEN 'City' THEN u.`City` WHEN 'District' THEN u.`District` WHEN 'Address' THEN u.`Address`
               WHEN 'Telephone' THEN u.`Telephone` WHEN 'Mobile' THEN u.`Mobile`
               WHEN 'EmergencyTel' THEN u.`EmergencyTel` WHEN 'Email' THEN u.`Email` WHEN 'QQ' THEN u.`QQ`
               WHEN 'MSN' THEN u.`MSN` WHEN 'UserName' THEN u.`UserName`
             END) LIKE CONCAT('%', `condition`, '%'))
  ORDER BY u.`Id`;
END$$

-- How many customers, plans, records, care plans, orders, sales chances and subordinates name the
-- user; 0 means the user may be deleted.
CREATE PROCEDURE `P_CanDelSysUser`(IN `User` VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM `Customer` t WHERE t.`SalesMan` = `User` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `ActionPlan` t WHERE t.`ChargePerson` = `User` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `ActionRecord` t WHERE t.`ChargePerson` = `User` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `CarePlan` t WHERE t.`ChargePerson` = `User` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `OrderList` t WHERE t.`Salesman` = `User` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `BussinessChance` t WHERE t.`Salesman` = `User` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `SysUser` t WHERE t.`Supervisor` = `User` AND IFNULL(t.`IsDeleted`, 0) = 0) AS `Count`;
END$$

DELIMITER ;
