-- Work reports: the task inbox, daily reports and their review, weekly and monthly details and
-- summaries. Parameters the pages send as text (ids, dates from text boxes) are VARCHAR and are
-- converted here; an empty string means "not given". Columns are always written with a table
-- alias, so a bare name is a parameter.

DELIMITER $$

-- Open tasks (every Task row is open: a task is deleted once done) of one user, or of all users
-- when UserId is empty; RptType filters by report type name or id. MyTask appends its own rows
-- in this column order: Id, Name, StartDate, EndDate, UserId, Description, UserName, WeekNum,
-- RptType, TypeName.
DROP PROCEDURE IF EXISTS `P_Task_Select`$$
CREATE PROCEDURE `P_Task_Select`(IN `UserId` VARCHAR(50), IN `RptType` VARCHAR(50))
BEGIN
  SELECT t.`Id`, t.`Name`, t.`StartDate`, t.`EndDate`, t.`UserId`, t.`Description`,
         u.`Name` AS `UserName`, t.`WeekNum`, t.`RptType`, d.`Name` AS `TypeName`
  FROM `Task` t
  LEFT JOIN `SysUser` u ON u.`Id` = t.`UserId`
  LEFT JOIN `Dictionary` d ON d.`Id` = t.`RptType`
  WHERE (NULLIF(`UserId`, '') IS NULL OR t.`UserId` = CAST(`UserId` AS SIGNED))
    AND (NULLIF(`RptType`, '') IS NULL OR d.`Name` = `RptType` OR CAST(t.`RptType` AS CHAR) = `RptType`)
  ORDER BY t.`StartDate` DESC, t.`Id` DESC;
END$$

-- idea 0: the days that have daily reports (Date as yyyy-MM-dd, newest first);
-- idea 1: every daily report with its status name (the page keeps the current user's rows).
DROP PROCEDURE IF EXISTS `P_DailyReport_Search`$$
CREATE PROCEDURE `P_DailyReport_Search`(IN `idea` INT)
BEGIN
  IF `idea` = 0 THEN
    SELECT DATE_FORMAT(r.`Date`, '%Y-%m-%d') AS `Date`, COUNT(*) AS `Num`
    FROM `DailyReport` r
    WHERE r.`Date` IS NOT NULL
    GROUP BY DATE_FORMAT(r.`Date`, '%Y-%m-%d')
    ORDER BY DATE_FORMAT(r.`Date`, '%Y-%m-%d') DESC;
  ELSE
    SELECT r.`Id`, r.`userId`, r.`Date`, r.`TechStudy`, r.`BizStudy`, r.`CstDev`, r.`Suggestion`,
           r.`Status`, d.`Name` AS `StatusName`
    FROM `DailyReport` r
    LEFT JOIN `Dictionary` d ON d.`Id` = r.`Status`
    ORDER BY r.`Date` DESC, r.`Id` DESC;
  END IF;
END$$

-- idea 1: one row per employee whose supervisor is SupervisorId, in a fixed order, with that
-- employee's daily report of Date (rptId NULL when there is none);
-- idea 2: the daily report of user SupervisorId for Date (a row means it is written).
DROP PROCEDURE IF EXISTS `DailyReportCollect`$$
CREATE PROCEDURE `DailyReportCollect`(IN `idea` INT, IN `SupervisorId` VARCHAR(50), IN `Date` VARCHAR(50))
BEGIN
  DECLARE vUser INT DEFAULT CAST(NULLIF(`SupervisorId`, '') AS SIGNED);
  DECLARE vDate DATE DEFAULT CAST(NULLIF(`Date`, '') AS DATE);
  IF `idea` = 1 THEN
    SELECT r.`Id` AS `rptId`, u.`Id`, u.`Name`, r.`Status`, d.`Name` AS `StatusName`,
           r.`TechStudy`, r.`BizStudy`, r.`CstDev`, r.`Suggestion`
    FROM `SysUser` u
    LEFT JOIN `DailyReport` r ON r.`Id` = (SELECT MAX(x.`Id`) FROM `DailyReport` x
                                         WHERE x.`userId` = u.`Id` AND DATE(x.`Date`) = vDate)
    LEFT JOIN `Dictionary` d ON d.`Id` = r.`Status`
    WHERE u.`Supervisor` = vUser AND IFNULL(u.`IsDeleted`, 0) = 0
    ORDER BY u.`Id`;
  ELSEIF `idea` = 2 THEN
    SELECT r.`Id` FROM `DailyReport` r WHERE r.`userId` = vUser AND DATE(r.`Date`) = vDate;
  END IF;
END$$

-- Weekly (W) and monthly (M) reports, one procedure for the summary pages. The string slots
-- carry what each idea says:
--  1 W / 7 M   id = supervisor, StartDate = report: a row per employee of the supervisor with
--              that employee's detail of the report (Id NULL when not written)
--  3 W / 9 M   id = report, or empty for all: report header(s)
--  4 W / 11 M  id = user: the user's role name (Role)
--  5 W / 12 M  id = report: the details of the report
--  6 W / 13 M  id = user, Status = status: mark the user's details of reports not yet 完成 (435)
--  14          id = report, StartDate = report type, Status = user: delete that task
--  15 W / 16 M id = report, Status = status: set the report's status
--  18          id = user, Status = report: the user's open tasks for that report
--  19 M / 20 W id = user, Status = report: the user's detail of that report
--  21 M / 22 W id = detail, Status = suggestion text: save the supervisor's suggestion
DROP PROCEDURE IF EXISTS `ReportCollect`$$
CREATE PROCEDURE `ReportCollect`(IN `idea` INT, IN `id` VARCHAR(50), IN `StartDate` VARCHAR(50),
                                 IN `EndDate` VARCHAR(50), IN `Status` TEXT)
BEGIN
  DECLARE vId INT DEFAULT CAST(NULLIF(`id`, '') AS SIGNED);
  DECLARE vStart INT DEFAULT NULL;
  DECLARE vStatus INT DEFAULT NULL;
  IF `idea` IN (1, 7, 14) THEN
    SET vStart = CAST(NULLIF(`StartDate`, '') AS SIGNED);
  END IF;
  IF `idea` IN (6, 13, 14, 15, 16, 18, 19, 20) THEN
    SET vStatus = CAST(NULLIF(`Status`, '') AS SIGNED);
  END IF;

  IF `idea` = 1 THEN
    SELECT u.`Id` AS `UserId`, u.`Name`, w.`Id` AS `RptId`, w.`StartDate`, w.`EndDate`,
           d.`Id`, d.`ReportId`, d.`TechStudy`, d.`BizStudy`, d.`CstDev`, d.`PrimaryWork`,
           d.`NeedSupport`, d.`Suggestion`, d.`Status`, s.`Name` AS `StatusName`
    FROM `SysUser` u
    JOIN `WeeklyReport` w ON w.`Id` = vStart
    LEFT JOIN `WeeklyReportDetail` d ON d.`Id` = (SELECT MAX(x.`Id`) FROM `WeeklyReportDetail` x
                                                WHERE x.`UserId` = u.`Id` AND x.`ReportId` = w.`Id`)
    LEFT JOIN `Dictionary` s ON s.`Id` = d.`Status`
    WHERE u.`Supervisor` = vId AND IFNULL(u.`IsDeleted`, 0) = 0
    ORDER BY u.`Id`;
  ELSEIF `idea` = 7 THEN
    SELECT u.`Id` AS `UserId`, u.`Name`, m.`Id` AS `RptId`, m.`StartDate`, m.`EndDate`,
           d.`Id`, d.`ReportId`, d.`TechStudy`, d.`BizStudy`, d.`CstDev`, d.`PrimaryWork`,
           d.`NeedSupport`, d.`Suggestion`, d.`Status`, s.`Name` AS `StatusName`
    FROM `SysUser` u
    JOIN `MonthlyReport` m ON m.`Id` = vStart
    LEFT JOIN `MonthlyReportDetail` d ON d.`Id` = (SELECT MAX(x.`Id`) FROM `MonthlyReportDetail` x
                                                 WHERE x.`UserId` = u.`Id` AND x.`ReportId` = m.`Id`)
    LEFT JOIN `Dictionary` s ON s.`Id` = d.`Status`
    WHERE u.`Supervisor` = vId AND IFNULL(u.`IsDeleted`, 0) = 0
    ORDER BY u.`Id`;
  ELSEIF `idea` = 3 THEN
    SELECT w.`Id` AS `id`, w.`StartDate`, w.`EndDate`, w.`Content`, w.`Plans`, w.`Suport`, w.`NeedPublic`,
           w.`DepartmentManagerSuggestion`, w.`ManagerSuggestion`, w.`OtherSuggestion`, w.`Remark`,
           w.`Status`, w.`WeekNum`, s.`Name` AS `StatusName`
    FROM `WeeklyReport` w
    LEFT JOIN `Dictionary` s ON s.`Id` = w.`Status`
    WHERE vId IS NULL OR w.`Id` = vId
    ORDER BY w.`StartDate` DESC, w.`Id` DESC;
  ELSEIF `idea` = 9 THEN
    SELECT m.`Id` AS `id`, m.`StartDate`, m.`EndDate`, m.`Content`, m.`Plans`, m.`Suport`, m.`NeedPublic`,
           m.`DepartmentManagerSuggestion`, m.`ManagerSuggestion`, m.`OtherSuggestion`, m.`Remark`,
           m.`Status`, m.`WeekNum`, s.`Name` AS `StatusName`
    FROM `MonthlyReport` m
    LEFT JOIN `Dictionary` s ON s.`Id` = m.`Status`
    WHERE vId IS NULL OR m.`Id` = vId
    ORDER BY m.`StartDate` DESC, m.`Id` DESC;
  ELSEIF `idea` IN (4, 11) THEN
    SELECT r.`Name` AS `Role`
    FROM `SysUser` u
    LEFT JOIN `RoleList` r ON r.`Id` = u.`Role`
    WHERE u.`Id` = vId;
  ELSEIF `idea` = 5 THEN
    SELECT d.`Id`, d.`UserId`, u.`Name`, d.`ReportId`, d.`TechStudy`, d.`BizStudy`, d.`CstDev`,
           d.`PrimaryWork`, d.`NeedSupport`, d.`Suggestion`, d.`Status`, s.`Name` AS `StatusName`
    FROM `WeeklyReportDetail` d
    LEFT JOIN `SysUser` u ON u.`Id` = d.`UserId`
    LEFT JOIN `Dictionary` s ON s.`Id` = d.`Status`
    WHERE d.`ReportId` = vId
    ORDER BY d.`Id`;
  ELSEIF `idea` = 12 THEN
    SELECT d.`Id`, d.`UserId`, u.`Name`, d.`ReportId`, d.`TechStudy`, d.`BizStudy`, d.`CstDev`,
           d.`PrimaryWork`, d.`NeedSupport`, d.`Suggestion`, d.`Status`, s.`Name` AS `StatusName`
    FROM `MonthlyReportDetail` d
    LEFT JOIN `SysUser` u ON u.`Id` = d.`UserId`
    LEFT JOIN `Dictionary` s ON s.`Id` = d.`Status`
    WHERE d.`ReportId` = vId
    ORDER BY d.`Id`;
  ELSEIF `idea` = 6 THEN
    UPDATE `WeeklyReportDetail` d JOIN `WeeklyReport` w ON w.`Id` = d.`ReportId`
    SET d.`Status` = vStatus
    WHERE d.`UserId` = vId AND IFNULL(w.`Status`, 0) <> 435;
  ELSEIF `idea` = 13 THEN
    UPDATE `MonthlyReportDetail` d JOIN `MonthlyReport` m ON m.`Id` = d.`ReportId`
    SET d.`Status` = vStatus
    WHERE d.`UserId` = vId AND IFNULL(m.`Status`, 0) <> 435;
  ELSEIF `idea` = 14 THEN
    DELETE t FROM `Task` t WHERE t.`RptId` = vId AND t.`RptType` = vStart AND t.`UserId` = vStatus;
  ELSEIF `idea` = 15 THEN
    UPDATE `WeeklyReport` w SET w.`Status` = vStatus WHERE w.`Id` = vId;
  ELSEIF `idea` = 16 THEN
    UPDATE `MonthlyReport` m SET m.`Status` = vStatus WHERE m.`Id` = vId;
  ELSEIF `idea` = 18 THEN
    SELECT t.`Id` FROM `Task` t WHERE t.`UserId` = vId AND t.`RptId` = vStatus;
  ELSEIF `idea` = 19 THEN
    SELECT d.`Id` FROM `MonthlyReportDetail` d WHERE d.`UserId` = vId AND d.`ReportId` = vStatus;
  ELSEIF `idea` = 20 THEN
    SELECT d.`Id` FROM `WeeklyReportDetail` d WHERE d.`UserId` = vId AND d.`ReportId` = vStatus;
  ELSEIF `idea` = 21 THEN
    UPDATE `MonthlyReportDetail` d SET d.`Suggestion` = `Status` WHERE d.`Id` = vId;
  ELSEIF `idea` = 22 THEN
    UPDATE `WeeklyReportDetail` d SET d.`Suggestion` = `Status` WHERE d.`Id` = vId;
  END IF;
END$$

-- One procedure for both callers: IDUS (Task.Insert, typed values, reads the new Id) and
-- WeeklyReportDetailDA.InsertTask (every value as text, WeekNum may be empty).
DROP PROCEDURE IF EXISTS `P_Task_I`$$
CREATE PROCEDURE `P_Task_I`(IN `Name` VARCHAR(255), IN `Description` TEXT, IN `StartDate` VARCHAR(50),
                            IN `EndDate` VARCHAR(50), IN `UserId` VARCHAR(50), IN `WeekNum` VARCHAR(50),
                            IN `RptType` VARCHAR(50), IN `RptId` VARCHAR(50))
BEGIN
  INSERT INTO `Task` (`Name`, `Description`, `StartDate`, `EndDate`, `UserId`, `WeekNum`, `RptType`, `RptId`)
  VALUES (`Name`, `Description`, CAST(NULLIF(`StartDate`, '') AS DATETIME), CAST(NULLIF(`EndDate`, '') AS DATETIME),
          CAST(NULLIF(`UserId`, '') AS SIGNED), CAST(NULLIF(`WeekNum`, '') AS SIGNED),
          CAST(NULLIF(`RptType`, '') AS SIGNED), CAST(NULLIF(`RptId`, '') AS SIGNED));
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS `Id`;
END$$

-- The tasks of one report (rollback of a failed assignment in WeekTaskList).
DROP PROCEDURE IF EXISTS `P_Task_DelByRptId`$$
CREATE PROCEDURE `P_Task_DelByRptId`(IN `Id` INT, IN `Type` INT)
BEGIN
  DELETE t FROM `Task` t WHERE t.`RptId` = `Id` AND t.`RptType` = `Type`;
END$$

-- A user's weekly details with their report's period, newest first.
DROP PROCEDURE IF EXISTS `P_GetMyWeek`$$
CREATE PROCEDURE `P_GetMyWeek`(IN `UserId` VARCHAR(50))
BEGIN
  SELECT d.`Id`, d.`ReportId`, w.`StartDate`, w.`EndDate`, w.`WeekNum`, d.`TechStudy`, d.`BizStudy`,
         d.`CstDev`, d.`PrimaryWork`, d.`NeedSupport`, d.`Suggestion`, d.`Status`, s.`Name` AS `StatusName`
  FROM `WeeklyReportDetail` d
  LEFT JOIN `WeeklyReport` w ON w.`Id` = d.`ReportId`
  LEFT JOIN `Dictionary` s ON s.`Id` = d.`Status`
  WHERE d.`UserId` = CAST(NULLIF(`UserId`, '') AS SIGNED)
  ORDER BY w.`StartDate` DESC, d.`Id` DESC;
END$$

-- A user's monthly details with their report's header (period, month), newest first.
DROP PROCEDURE IF EXISTS `P_GetMyMonth`$$
CREATE PROCEDURE `P_GetMyMonth`(IN `UserId` VARCHAR(50))
BEGIN
  SELECT d.`Id`, d.`ReportId`, m.`StartDate`, m.`EndDate`, m.`WeekNum`, d.`TechStudy`, d.`BizStudy`,
         d.`CstDev`, d.`PrimaryWork`, d.`NeedSupport`, d.`Suggestion`, d.`Status`, s.`Name` AS `StatusName`
  FROM `MonthlyReportDetail` d
  LEFT JOIN `MonthlyReport` m ON m.`Id` = d.`ReportId`
  LEFT JOIN `Dictionary` s ON s.`Id` = d.`Status`
  WHERE d.`UserId` = CAST(NULLIF(`UserId`, '') AS SIGNED)
  ORDER BY m.`StartDate` DESC, d.`Id` DESC;
END$$

DELIMITER ;
