-- Stored procedures of the order-schedule reservation screen (MariaDB).
-- Parameters are named as the code names them, less the @.
USE dbo;
DELIMITER //

-- Which codes a schedule type uses: R region, C catalogue, P price list, G group, D department,
-- S delivery destination (store).
CREATE FUNCTION fnUses(pLevel INT, pField CHAR(1)) RETURNS INT DETERMINISTIC
  RETURN LOCATE(pField, ELT(pLevel + 1, '', 'R', 'CP', 'RCP', 'GD', 'RGD', 'CPGD', 'RCPGD', 'S', 'SGD')) > 0 //

-- A code sent as text: "" and "-1" both mean unused.
CREATE FUNCTION fnCode(pText VARCHAR(20)) RETURNS INT DETERMINISTIC
  RETURN IF(pText IS NULL OR TRIM(pText) IN ('', '-1'), -1, CAST(pText AS SIGNED)) //

-- Whether a group of the given type has the given codes, on the codes that type uses.
CREATE FUNCTION fnGroupMatch(pLevel INT, sRegion INT, sCatalogue INT, sPriceList INT, sGroup INT, sDep INT, sStore INT,
                             pRegion INT, pCatalogue INT, pPriceList INT, pGroup INT, pDep INT, pStore INT) RETURNS INT DETERMINISTIC
  RETURN (fnUses(pLevel, 'R') = 0 OR sRegion = pRegion) AND (fnUses(pLevel, 'C') = 0 OR sCatalogue = pCatalogue)
     AND (fnUses(pLevel, 'P') = 0 OR sPriceList = pPriceList) AND (fnUses(pLevel, 'G') = 0 OR sGroup = pGroup)
     AND (fnUses(pLevel, 'D') = 0 OR sDep = pDep) AND (fnUses(pLevel, 'S') = 0 OR sStore = pStore) //

-- The list's 納品 text of a group.
CREATE FUNCTION fnNohinText(pLevel INT, pRegion INT, pPriceList INT, pDep INT, pStore INT) RETURNS VARCHAR(100)
BEGIN
  DECLARE vRegion, vPriceList, vDep, vStore VARCHAR(40) DEFAULT '';
  SELECT a.`V_地域階層名_1` INTO vRegion FROM VEOS_LEVELS_AREA a WHERE a.`V_地域階層_1` = pRegion;
  SELECT c.`V_売価リスト名` INTO vPriceList FROM VEOS_LEVELS_CAT c WHERE c.`V_売価リスト` = pPriceList;
  SELECT MAX(p.`V_商品階層名_2`) INTO vDep FROM VEOS_LEVELS_PROD p WHERE p.`V_商品階層_2` = pDep;
  SELECT m.`V_店舗名` INTO vStore FROM MST_STORE m WHERE m.`V_店舗CD` = pStore;
  RETURN CASE pLevel
    WHEN 0 THEN '全店'
    WHEN 1 THEN vRegion
    WHEN 2 THEN vPriceList
    WHEN 4 THEN vDep
    WHEN 5 THEN CONCAT(vDep, '/', vRegion)
    WHEN 6 THEN CONCAT(vDep, '/', vPriceList)
    WHEN 8 THEN CONCAT(pStore, ':', vStore)
    WHEN 9 THEN CONCAT(pStore, ':', vStore, '/', vDep)
    ELSE '' END;
END //

-- The earliest delivery weekday after the order weekday (the same weekday a week later last).
CREATE FUNCTION fnEarliestDelivery(pWeekday INT, d1 INT, d2 INT, d3 INT, d4 INT, d5 INT, d6 INT, d7 INT) RETURNS VARCHAR(2)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE d INT;
  WHILE i <= 7 DO
    SET d = ((pWeekday - 1 + i) MOD 7) + 1;
    IF ELT(d, d1, d2, d3, d4, d5, d6, d7) = 1 THEN
      RETURN SUBSTRING('日月火水木金土', d, 1);
    END IF;
    SET i = i + 1;
  END WHILE;
  RETURN '';
END //

-- Adds a group to the work schedule with rounds 1..pTimes on every order weekday, unless it is there.
CREATE PROCEDURE prAddWorkGroup(pPurchaserCD INT, pLevel INT, pRegion INT, pCatalogue INT, pPriceList INT,
                                pGroup INT, pDep INT, pStore INT, pTimes INT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM wrkOrderBook_Schedule s WHERE s.Schedulelevel = pLevel
                 AND fnGroupMatch(pLevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD,
                                  pRegion, pCatalogue, pPriceList, pGroup, pDep, pStore)) THEN
    INSERT INTO wrkOrderBook_Schedule (PurchaserCD, Schedulelevel, RegionCD, Catalogue, PriceList, GroupCD, DepCD,
                                       DeliveryDestinationCD, TypeName, NohinText, TimesID, OrderWeekday)
    SELECT pPurchaserCD, pLevel, pRegion, pCatalogue, pPriceList, pGroup, pDep, pStore,
           (SELECT l.Name FROM mstOrderBook_Level l WHERE l.LevelID = pLevel),
           fnNohinText(pLevel, pRegion, pPriceList, pDep, pStore), t.seq, w.seq
    FROM seq_1_to_99 t CROSS JOIN seq_1_to_7 w WHERE t.seq <= GREATEST(pTimes, 1);
  END IF;
END //

-- Works out the list's weekday columns from the delivery flags.
CREATE PROCEDURE sp_SetWorkNohinWeekday(Schedulelevel INT)
  UPDATE wrkOrderBook_Schedule s SET s.NohinDay = fnEarliestDelivery(s.OrderWeekday, s.Delivery_1, s.Delivery_2,
    s.Delivery_3, s.Delivery_4, s.Delivery_5, s.Delivery_6, s.Delivery_7) //

-- The work schedule's rows, one per group and round: TimesID first; the report prints them.
CREATE PROCEDURE prSelectWork()
BEGIN
  CALL sp_SetWorkNohinWeekday(-1);
  SELECT s.TimesID, s.Schedulelevel, s.TypeName, s.NohinText, IFNULL(MAX(g.GetLetterTime), '') AS GetLetterTime,
         MAX(IF(s.OrderWeekday = 1, s.NohinDay, '')) AS Day1, MAX(IF(s.OrderWeekday = 2, s.NohinDay, '')) AS Day2,
         MAX(IF(s.OrderWeekday = 3, s.NohinDay, '')) AS Day3, MAX(IF(s.OrderWeekday = 4, s.NohinDay, '')) AS Day4,
         MAX(IF(s.OrderWeekday = 5, s.NohinDay, '')) AS Day5, MAX(IF(s.OrderWeekday = 6, s.NohinDay, '')) AS Day6,
         MAX(IF(s.OrderWeekday = 7, s.NohinDay, '')) AS Day7
  FROM wrkOrderBook_Schedule s LEFT JOIN wrkOrderBook_GetLetter g ON g.TimesID = s.TimesID
  GROUP BY s.Schedulelevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD,
           s.TypeName, s.NohinText, s.TimesID
  ORDER BY s.Schedulelevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD, s.TimesID;
END //

-- Fills the work tables from the purchaser's reserved (pReserved = 1) or current schedule; with
-- none, the 基本 (全店) group with round 1. Every round gets a send time.
CREATE PROCEDURE prInitWork(pPurchaserCD INT, pReserved INT)
BEGIN
  DELETE FROM wrkOrderBook_Schedule;
  DELETE FROM wrkOrderBook_GetLetter;
  INSERT INTO wrkOrderBook_Schedule (PurchaserCD, Schedulelevel, RegionCD, Catalogue, PriceList, GroupCD, DepCD,
    DeliveryDestinationCD, TypeName, NohinText, TimesID, OrderWeekday, Delivery_1, Delivery_2, Delivery_3, Delivery_4,
    Delivery_5, Delivery_6, Delivery_7)
  SELECT s.* FROM (SELECT * FROM DepositOrderBook_Schedule WHERE pReserved = 1
                   UNION ALL SELECT * FROM OrderBook_Schedule WHERE pReserved = 0) s
  WHERE s.PurchaserCD = pPurchaserCD;
  INSERT INTO wrkOrderBook_GetLetter
  SELECT g.* FROM (SELECT * FROM DepositOrderBook_GetLetter WHERE pReserved = 1
                   UNION ALL SELECT * FROM OrderBook_GetLetter WHERE pReserved = 0) g
  WHERE g.PurchaserCD = pPurchaserCD;
  IF NOT EXISTS (SELECT 1 FROM wrkOrderBook_Schedule) THEN
    CALL prAddWorkGroup(pPurchaserCD, 0, -1, -1, -1, -1, -1, -1, 1);
  END IF;
  INSERT INTO wrkOrderBook_GetLetter (PurchaserCD, TimesID, GetLetterTime)
  SELECT DISTINCT pPurchaserCD, s.TimesID, '00:00' FROM wrkOrderBook_Schedule s
  WHERE NOT EXISTS (SELECT 1 FROM wrkOrderBook_GetLetter g WHERE g.TimesID = s.TimesID);
  CALL prSelectWork();
END //

CREATE PROCEDURE sp_DepositOrdSchedsPurchChanInit(PurchaserCD INT)
  CALL prInitWork(PurchaserCD, 1) //

CREATE PROCEDURE sp_OrdSchedsPurchChanInit(PurchaserCD INT)
  CALL prInitWork(PurchaserCD, 0) //

-- The purchaser's header row.
CREATE PROCEDURE prSetWorkInput(pPurchaserCD INT, pName VARCHAR(40), pEOS INT, pAppointment INT, pTimes INT, pNumber INT)
BEGIN
  DELETE FROM wrkOrderBook_Input;
  INSERT INTO wrkOrderBook_Input VALUES (pPurchaserCD, pName, pEOS, pAppointment, pTimes, pNumber);
END //

CREATE PROCEDURE sp_DepositOrdSchedsPurchChanNameUpd(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, NumberOfTimes INT)
  CALL prSetWorkInput(PurchaserCD, PurchaserName, EOSClassification, AppointmentCorrespond, TimesCorrespond, NumberOfTimes) //

CREATE PROCEDURE sp_OrdSchedsPurchChanNameUpd(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, NumberOfTimes INT)
  CALL prSetWorkInput(PurchaserCD, PurchaserName, EOSClassification, AppointmentCorrespond, TimesCorrespond, NumberOfTimes) //

-- Every group of the work schedule gets rounds 1..n.
CREATE PROCEDURE sp_OrderSchedulesUpdateNumberOfTimes(NumberOfTimes INT)
BEGIN
  DELETE FROM wrkOrderBook_Schedule WHERE wrkOrderBook_Schedule.TimesID > NumberOfTimes;
  INSERT INTO wrkOrderBook_Schedule (PurchaserCD, Schedulelevel, RegionCD, Catalogue, PriceList, GroupCD, DepCD,
                                     DeliveryDestinationCD, TypeName, NohinText, TimesID, OrderWeekday)
  SELECT g.PurchaserCD, g.Schedulelevel, g.RegionCD, g.Catalogue, g.PriceList, g.GroupCD, g.DepCD,
         g.DeliveryDestinationCD, g.TypeName, g.NohinText, t.seq, w.seq
  FROM (SELECT DISTINCT s.PurchaserCD, s.Schedulelevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD,
               s.DeliveryDestinationCD, s.TypeName, s.NohinText FROM wrkOrderBook_Schedule s) g
  CROSS JOIN seq_1_to_99 t CROSS JOIN seq_1_to_7 w
  WHERE t.seq <= NumberOfTimes AND NOT EXISTS (SELECT 1 FROM wrkOrderBook_Schedule x
    WHERE x.Schedulelevel = g.Schedulelevel AND x.RegionCD = g.RegionCD AND x.Catalogue = g.Catalogue
      AND x.PriceList = g.PriceList AND x.GroupCD = g.GroupCD AND x.DepCD = g.DepCD
      AND x.DeliveryDestinationCD = g.DeliveryDestinationCD AND x.TimesID = t.seq AND x.OrderWeekday = w.seq);
  UPDATE wrkOrderBook_Input i SET i.NumberOfTimes = NumberOfTimes;
END //

-- The purchaser's send times hold rounds 1..n.
CREATE PROCEDURE sp_SetOrderSchedulesTimes(PurchaserCD INT, ScheduleTimes VARCHAR(10))
BEGIN
  DECLARE vTimes INT DEFAULT CAST(ScheduleTimes AS SIGNED);
  DELETE FROM wrkOrderBook_GetLetter WHERE wrkOrderBook_GetLetter.TimesID > vTimes;
  INSERT INTO wrkOrderBook_GetLetter (PurchaserCD, TimesID, GetLetterTime)
  SELECT PurchaserCD, t.seq, '00:00' FROM seq_1_to_99 t
  WHERE t.seq <= vTimes AND NOT EXISTS (SELECT 1 FROM wrkOrderBook_GetLetter g WHERE g.TimesID = t.seq);
END //

CREATE PROCEDURE sp_OrderSchedulesUpdateTimes(Times INT, GetLetterTime VARCHAR(5))
  UPDATE wrkOrderBook_GetLetter g SET g.GetLetterTime = GetLetterTime WHERE g.TimesID = Times //

-- Adding a group of each type (1 region, 5 region and department, 2 price list, 6 price list and
-- department, 4 department, 8 delivery destination, 9 delivery destination and department; Bas
-- makes sure of the 基本 group).
CREATE PROCEDURE sp_OrderSchedulesUpdateRegion(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, RegionCD INT, NumberOfTimes INT)
  CALL prAddWorkGroup(PurchaserCD, 1, RegionCD, -1, -1, -1, -1, -1, NumberOfTimes) //

CREATE PROCEDURE sp_OrderSchedulesUpdateRegAndDep(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, RegionCD INT, NumberOfTimes INT, GroupCD INT, DepartmentCD INT)
  CALL prAddWorkGroup(PurchaserCD, 5, RegionCD, -1, -1, GroupCD, DepartmentCD, -1, NumberOfTimes) //

CREATE PROCEDURE sp_OrderSchedulesUpdatePriceList(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, Catalogue INT, PriceList INT, NumberOfTimes INT)
  CALL prAddWorkGroup(PurchaserCD, 2, -1, Catalogue, PriceList, -1, -1, -1, NumberOfTimes) //

CREATE PROCEDURE sp_OrderSchedulesUpdatePriAndDep(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, Catalogue INT, PriceList INT, GroupCD INT, DepartmentCD INT,
    NumberOfTimes INT)
  CALL prAddWorkGroup(PurchaserCD, 6, -1, Catalogue, PriceList, GroupCD, DepartmentCD, -1, NumberOfTimes) //

CREATE PROCEDURE sp_OrderSchedulesUpdateDept(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, NumberOfTimes INT, GroupCD INT, DepartmentCD INT)
  CALL prAddWorkGroup(PurchaserCD, 4, -1, -1, -1, GroupCD, DepartmentCD, -1, NumberOfTimes) //

CREATE PROCEDURE sp_OrderSchedulesUpdatePurchaserStor(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, NumberOfTimes INT, DeliveryDestinationCD INT)
  CALL prAddWorkGroup(PurchaserCD, 8, -1, -1, -1, -1, -1, DeliveryDestinationCD, NumberOfTimes) //

CREATE PROCEDURE sp_OrderSchedulesUpdatePurchaserDept(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, NumberOfTimes INT, DeliveryDestinationCD INT, GroupCD INT,
    DepartmentCD INT)
  CALL prAddWorkGroup(PurchaserCD, 9, -1, -1, -1, GroupCD, DepartmentCD, DeliveryDestinationCD, NumberOfTimes) //

CREATE PROCEDURE sp_OrderSchedulesUpdatePurchaserBas(PurchaserCD INT, PurchaserName VARCHAR(40), EOSClassification INT,
    AppointmentCorrespond INT, TimesCorrespond INT, NumberOfTimes INT)
  CALL prAddWorkGroup(PurchaserCD, 0, -1, -1, -1, -1, -1, -1, NumberOfTimes) //

-- The delivery flags of a group for one order weekday, by round.
CREATE PROCEDURE sp_getOrderSchedulesData(Schedulelevel VARCHAR(10), PurchaserCD VARCHAR(10), WeekDay VARCHAR(10),
    RegionCD VARCHAR(20), Cataloguel VARCHAR(20), PriceList VARCHAR(20), GroupCD VARCHAR(20), DepCD VARCHAR(20),
    DeliveryDestination VARCHAR(20))
BEGIN
  DECLARE vLevel INT DEFAULT CAST(Schedulelevel AS SIGNED);
  SELECT s.TimesID, s.Delivery_1, s.Delivery_2, s.Delivery_3, s.Delivery_4, s.Delivery_5, s.Delivery_6, s.Delivery_7
  FROM wrkOrderBook_Schedule s
  WHERE s.Schedulelevel = vLevel AND s.OrderWeekday = CAST(WeekDay AS SIGNED)
    AND fnGroupMatch(vLevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD,
        fnCode(RegionCD), fnCode(Cataloguel), fnCode(PriceList), fnCode(GroupCD), fnCode(DepCD), fnCode(DeliveryDestination))
  ORDER BY s.TimesID;
END //

-- Delivery "n" (1..7) ticks Delivery_n of that group, round and order weekday; "9n" clears it.
-- The list's weekday columns are kept current, so that 登録 drops only rounds and groups that are empty.
CREATE PROCEDURE sp_SetOrderSchedulesData(Schedulelevel VARCHAR(10), PurchaserCD VARCHAR(10), WeekDay VARCHAR(10),
    RegionCD VARCHAR(20), Cataloguel VARCHAR(20), PriceList VARCHAR(20), GroupCD VARCHAR(20), DepCD VARCHAR(20),
    DeliveryDestination VARCHAR(20), Delivery VARCHAR(10), TimesID VARCHAR(10))
BEGIN
  DECLARE vLevel INT DEFAULT CAST(Schedulelevel AS SIGNED);
  DECLARE vCode INT DEFAULT fnCode(Delivery);
  DECLARE vDay INT DEFAULT IF(vCode > 90, vCode - 90, vCode);
  DECLARE vFlag INT DEFAULT IF(vCode > 90, 0, 1);
  DECLARE vTimes INT DEFAULT fnCode(TimesID);
  IF vDay BETWEEN 1 AND 7 THEN
    UPDATE wrkOrderBook_Schedule s SET
      s.Delivery_1 = IF(vDay = 1, vFlag, s.Delivery_1), s.Delivery_2 = IF(vDay = 2, vFlag, s.Delivery_2),
      s.Delivery_3 = IF(vDay = 3, vFlag, s.Delivery_3), s.Delivery_4 = IF(vDay = 4, vFlag, s.Delivery_4),
      s.Delivery_5 = IF(vDay = 5, vFlag, s.Delivery_5), s.Delivery_6 = IF(vDay = 6, vFlag, s.Delivery_6),
      s.Delivery_7 = IF(vDay = 7, vFlag, s.Delivery_7)
    WHERE s.Schedulelevel = vLevel AND s.OrderWeekday = CAST(WeekDay AS SIGNED) AND s.TimesID = vTimes
      AND fnGroupMatch(vLevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD,
          fnCode(RegionCD), fnCode(Cataloguel), fnCode(PriceList), fnCode(GroupCD), fnCode(DepCD), fnCode(DeliveryDestination));
    CALL sp_SetWorkNohinWeekday(vLevel);
  END IF;
END //

-- Deletes a group, all rounds, from the work schedule. Level is the delete level of getInfo.
CREATE PROCEDURE sp_OrderSchedulesDelete(PurchaserCD INT, RegionCD INT, Catalogue INT, PriceList INT, GroupCD INT,
    DepartmentCD INT, DeliveryDestinationCD INT, Level INT)
BEGIN
  DECLARE vType INT DEFAULT ELT(Level + 1, 0, 1, 2, 4, 5, 6, 8, 9);
  DELETE FROM wrkOrderBook_Schedule WHERE wrkOrderBook_Schedule.Schedulelevel = vType
    AND fnGroupMatch(vType, wrkOrderBook_Schedule.RegionCD, wrkOrderBook_Schedule.Catalogue, wrkOrderBook_Schedule.PriceList,
        wrkOrderBook_Schedule.GroupCD, wrkOrderBook_Schedule.DepCD, wrkOrderBook_Schedule.DeliveryDestinationCD,
        RegionCD, Catalogue, PriceList, GroupCD, DepartmentCD, DeliveryDestinationCD);
END //

-- Registration: the purchaser's reserved schedule is replaced by the work schedule.
CREATE PROCEDURE sp_DepositOrderSchedulesRegisterDel(PurchaserCD INT)
BEGIN
  DELETE FROM DepositOrderBook_Schedule WHERE DepositOrderBook_Schedule.PurchaserCD = PurchaserCD;
  DELETE FROM DepositOrderBook_GetLetter WHERE DepositOrderBook_GetLetter.PurchaserCD = PurchaserCD;
END //

CREATE PROCEDURE sp_DepositOrderSchedulesRegisterReg()
BEGIN
  INSERT INTO DepositOrderBook_Schedule (PurchaserCD, Schedulelevel, RegionCD, Catalogue, PriceList, GroupCD, DepCD,
    DeliveryDestinationCD, TypeName, NohinText, TimesID, OrderWeekday, Delivery_1, Delivery_2, Delivery_3, Delivery_4,
    Delivery_5, Delivery_6, Delivery_7)
  SELECT s.PurchaserCD, s.Schedulelevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD,
    s.DeliveryDestinationCD, s.TypeName, s.NohinText, s.TimesID, s.OrderWeekday, s.Delivery_1, s.Delivery_2,
    s.Delivery_3, s.Delivery_4, s.Delivery_5, s.Delivery_6, s.Delivery_7
  FROM wrkOrderBook_Schedule s;
  INSERT INTO DepositOrderBook_GetLetter (PurchaserCD, TimesID, GetLetterTime)
  SELECT g.PurchaserCD, g.TimesID, g.GetLetterTime FROM wrkOrderBook_GetLetter g
  WHERE g.TimesID IN (SELECT s.TimesID FROM wrkOrderBook_Schedule s);
END //

DELIMITER ;
