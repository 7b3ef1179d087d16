-- Contacts: search and the can-delete check.

DROP PROCEDURE IF EXISTS `P_LinkMan_Search`;
DROP PROCEDURE IF EXISTS `P_CanDeleteLinkMan`;

DELIMITER $$

-- Contacts of one customer (CustomerID), or else of the customers the user sees (own, shared
-- with the user, public), with the search fields; NULL leaves a field out. The keyword column
-- is one of the LinkMan text columns (else nothing matches).
CREATE PROCEDURE `P_LinkMan_Search`(IN `user` INT, IN `CustomerID` VARCHAR(20), IN `Gender` TINYINT(1),
  IN `Status` INT, IN `IsPrimary` TINYINT(1), IN `Capacity` VARCHAR(20), IN `Relationship` VARCHAR(20),
  IN `Importance` VARCHAR(20), IN `Power` VARCHAR(20), IN `BirthdayFrom` VARCHAR(50), IN `BirthdayTo` VARCHAR(50),
  IN `keyword` VARCHAR(100), IN `keywordVal` VARCHAR(255))
BEGIN
  SELECT l.`Id`, l.`Name`, l.`Customer`, c.`Name` AS `CustomerName`, l.`Position`,
    CASE l.`Gender` WHEN 1 THEN '男' WHEN 0 THEN '女' END AS `GenderName`,
    l.`Telephone`, l.`Mobile`, l.`Email`, CASE l.`IsPrimary` WHEN 1 THEN '是' ELSE '否' END AS `IsPrimaryName`,
    st.`Name` AS `StatusName`, u.`Name` AS `SalesManName`
  FROM `LinkMan` l
  JOIN `Customer` c ON c.`Id` = l.`Customer`
  LEFT JOIN `Dictionary` st ON st.`Id` = l.`Status`
  LEFT JOIN `SysUser` u ON u.`Id` = c.`SalesMan`
  WHERE IFNULL(l.`IsDeleted`, 0) = 0 AND IFNULL(c.`IsDeleted`, 0) = 0
    AND (IF(`CustomerID` IS NULL,
            c.`SalesMan` = `user` OR IFNULL(c.`IsPrivated`, 0) = 0
            OR EXISTS (SELECT 1 FROM `Share` s WHERE s.`Customer` = c.`Id` AND s.`SharedTo` = `user` AND IFNULL(s.`IsDeleted`, 0) = 0),
            l.`Customer` = `CustomerID`))
    AND (`Gender` IS NULL OR l.`Gender` = `Gender`)
    AND (`Status` IS NULL OR l.`Status` = `Status`)
    AND (`IsPrimary` IS NULL OR IFNULL(l.`IsPrimary`, 0) = `IsPrimary`)
    AND (`Capacity` IS NULL OR l.`Capacity` = `Capacity`)
    AND (`Relationship` IS NULL OR l.`Relationship` = `Relationship`)
    AND (`Importance` IS NULL OR l.`Importance` = `Importance`)
    AND (`Power` IS NULL OR l.`Power` = `Power`)
    AND (`BirthdayFrom` IS NULL OR l.`Birthday` >= `BirthdayFrom`)
    AND (`BirthdayTo` IS NULL OR l.`Birthday` < DATE_ADD(`BirthdayTo`, INTERVAL 1 DAY))
    AND (`keywordVal` IS NULL OR
         CASE `keyword` WHEN 'Name' THEN l.`Name` WHEN 'Position' THEN l.`Position` WHEN 'Telephone' THEN l.`Telephone`
           WHEN 'EmergencyTel' THEN l.`EmergencyTel` WHEN 'Mobile' THEN l.`Mobile` WHEN 'Fax' THEN l.`Fax`
           WHEN 'Email' THEN l.`Email` WHEN 'MSN' THEN l.`MSN` WHEN 'QQ' THEN l.`QQ` WHEN 'Address' THEN l.`Address`
           WHEN 'Remark' THEN l.`Remark` END LIKE CONCAT('%', `keywordVal`, '%'))
  ORDER BY l.`Id` DESC;
END$$

-- 0 when no plan, record, care plan, enquiry or order names the contact.
CREATE PROCEDURE `P_CanDeleteLinkMan`(IN `Linkman` VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM `ActionPlan` t WHERE t.`ContactWith` = `Linkman` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `ActionRecord` t WHERE t.`ContactWith` = `Linkman` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `CarePlan` t WHERE t.`Linkman` = `Linkman` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `Inquery` t WHERE t.`InqueryPerson` = `Linkman` AND IFNULL(t.`IsDeleted`, 0) = 0)
       + (SELECT COUNT(*) FROM `OrderList` t WHERE t.`LinkManId` = `Linkman` AND IFNULL(t.`IsDeleted`, 0) = 0) AS `Count`;
END$$

DELIMITER ;
