-- Work-report flows: the flow list (BaseInfo), the steps of a flow (FlowStepProxy) and the flow of
-- each report type (SetWorkReport).

DROP PROCEDURE IF EXISTS `P_Flow_Search`;
DROP PROCEDURE IF EXISTS `P_FlowStep_Search`;
DROP PROCEDURE IF EXISTS `P_WorkReportFlow_Search`;

DELIMITER $$

-- Flows by part of the name, state ('True' / 'False') and report type; empty means any.
CREATE PROCEDURE `P_Flow_Search`(IN `FlowName` VARCHAR(255), IN `IsActived` VARCHAR(10), IN `ForRptType` VARCHAR(20))
BEGIN
  SELECT f.`Id`, f.`FlowName`, f.`StepNum`, f.`IsActived`, f.`CreatedDate`, f.`ForRptType`, d.`Name` AS `RptTypeName`
  FROM `Flow` f
  LEFT JOIN `Dictionary` d ON d.`Id` = f.`ForRptType`
  WHERE (IFNULL(`FlowName`, '') = '' OR f.`FlowName` LIKE CONCAT('%', `FlowName`, '%'))
    AND (IFNULL(`IsActived`, '') = '' OR IFNULL(f.`IsActived`, 0) = (`IsActived` IN ('True', '1')))
    AND (IFNULL(`ForRptType`, '') = '' OR f.`ForRptType` = `ForRptType`)
  ORDER BY f.`Id`;
END$$

-- With FlowId: every step of the flow in order. With parentStep: the step whose Gid it is.
CREATE PROCEDURE `P_FlowStep_Search`(IN `FlowId` INT, IN `parentStep` VARCHAR(255))
BEGIN
  SELECT s.`Id`, s.`Gid`, s.`FlowId`, s.`StepName`, s.`ParentStep`, s.`RoleList`, s.`CreatedDate`
  FROM `FlowStep` s
  WHERE (`FlowId` IS NOT NULL AND s.`FlowId` = `FlowId`)
     OR (`FlowId` IS NULL AND s.`Gid` = `parentStep`)
  ORDER BY s.`Id`;
END$$

-- The current flow of each report type (all rows, or the row Id).
CREATE PROCEDURE `P_WorkReportFlow_Search`(IN `Id` INT)
BEGIN
  SELECT w.`Id`, w.`FlowId`, w.`FlowType`, f.`FlowName`, d.`Name` AS `FlowTypeName`
  FROM `WorkReportFlow` w
  LEFT JOIN `Flow` f ON f.`Id` = w.`FlowId`
  LEFT JOIN `Dictionary` d ON d.`Id` = w.`FlowType`
  WHERE `Id` IS NULL OR w.`Id` = `Id`
  ORDER BY w.`Id`;
END$$

DELIMITER ;
