-- Roles and powers: the powers of a role (PowerRoleList) and the delete guard of a role (RoleList).

DROP PROCEDURE IF EXISTS `P_RolePowerList_Select`;
DROP PROCEDURE IF EXISTS `P_CanDeleteRole`;

DELIMITER $$

-- Every page and button power (menu groups, ParentId 0, are never granted themselves) with the
-- grant of role RoleId: Id is the grant id ('' when not granted), State 已授权 / 未授权.
CREATE PROCEDURE `P_RolePowerList_Select`(IN `idea` INT, IN `id` VARCHAR(20), IN `PowerId` VARCHAR(20), IN `RoleId` VARCHAR(20))
BEGIN
  SELECT IFNULL(CAST(g.`GrantId` AS CHAR), '') AS `Id`, p.`Id` AS `PowerId`, `RoleId` AS `RoleId`,
         p.`Name`, pp.`Name` AS `ParentName`, d.`Name` AS `PowerTypeName`, p.`URL`,
         CASE WHEN g.`GrantId` IS NULL THEN '未授权' ELSE '已授权' END AS `State`
  FROM `PowerList` p
  LEFT JOIN `PowerList` pp ON pp.`Id` = p.`ParentId`
  LEFT JOIN `Dictionary` d ON d.`Id` = p.`PowerType`
  LEFT JOIN (SELECT r.`PowerId`, MIN(r.`Id`) AS `GrantId` FROM `Relationship_Role_Power` r
             WHERE r.`RoleId` = `RoleId` AND IFNULL(r.`IsDeleted`, 0) = 0 GROUP BY r.`PowerId`) g
         ON g.`PowerId` = p.`Id`
  WHERE IFNULL(p.`ParentId`, 0) <> 0 AND IFNULL(p.`IsDeleted`, 0) = 0
  ORDER BY p.`ParentId`, p.`Id`;
END$$

-- 0 when no user, report supervisor or flow step uses the role (its grants are deleted by the page).
CREATE PROCEDURE `P_CanDeleteRole`(IN `RoleId` VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM `SysUser` u WHERE u.`Role` = `RoleId`)
       + (SELECT COUNT(*) FROM `ReportSupervisor` s WHERE s.`RoleId` = `RoleId`)
       + (SELECT COUNT(*) FROM `FlowStep` f WHERE FIND_IN_SET(`RoleId`, REPLACE(f.`RoleList`, ';', ',')) > 0) AS `Cnt`;
END$$

DELIMITER ;
