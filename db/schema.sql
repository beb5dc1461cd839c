-- Schema of the order-schedule reservation screen for MariaDB (stands in for SQL Server).
-- The code names its tables dbo.<table>: the schema lives in a database named dbo.
-- Unused codes of a schedule group are -1.
DROP DATABASE IF EXISTS dbo;
CREATE DATABASE dbo CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
USE dbo;

-- Masters
CREATE TABLE MST_VENDOR (
  `V_ベンダーCD` INT PRIMARY KEY,
  `V_ベンダー名` VARCHAR(40) NOT NULL,
  `V_ベンダー名カナ` VARCHAR(40) NOT NULL,
  `V_EOS区分` INT NOT NULL,
  `V_便対応` INT NOT NULL DEFAULT 0,
  `V_予約対応` INT NOT NULL DEFAULT 0
);
CREATE TABLE mstOrderBook_Level (
  LevelID INT PRIMARY KEY,
  Name VARCHAR(40) NOT NULL
);
CREATE TABLE VEOS_LEVELS_AREA (
  `V_地域階層_1` INT PRIMARY KEY,
  `V_地域階層名_1` VARCHAR(40) NOT NULL
);
CREATE TABLE VEOS_LEVELS_CAT (
  `V_売価リスト` INT PRIMARY KEY,
  `V_売価リスト名` VARCHAR(40) NOT NULL,
  `V_カタログ` INT NOT NULL
);
CREATE TABLE VEOS_LEVELS_PROD (
  `V_商品階層_1` INT NOT NULL,
  `V_商品階層名_1` VARCHAR(40) NOT NULL,
  `V_商品階層_2` INT NOT NULL,
  `V_商品階層名_2` VARCHAR(40) NOT NULL,
  PRIMARY KEY (`V_商品階層_1`, `V_商品階層_2`)
);
CREATE TABLE MST_STORE (
  `V_店舗CD` INT PRIMARY KEY,
  `V_店舗名` VARCHAR(40) NOT NULL
);

-- Schedules: the purchasers' current one, the reserved one and the work copy being edited.
-- One row per group (type and codes), round (TimesID) and order weekday (1 = 日 .. 7 = 土);
-- Delivery_n ticks delivery on weekday n.
CREATE TABLE OrderBook_Schedule (
  PurchaserCD INT NOT NULL,
  Schedulelevel INT NOT NULL,
  RegionCD INT NOT NULL DEFAULT -1,
  Catalogue INT NOT NULL DEFAULT -1,
  PriceList INT NOT NULL DEFAULT -1,
  GroupCD INT NOT NULL DEFAULT -1,
  DepCD INT NOT NULL DEFAULT -1,
  DeliveryDestinationCD INT NOT NULL DEFAULT -1,
  TypeName VARCHAR(40) NOT NULL,
  NohinText VARCHAR(100) NOT NULL,
  TimesID INT NOT NULL,
  OrderWeekday INT NOT NULL,
  Delivery_1 BOOLEAN NOT NULL DEFAULT 0,
  Delivery_2 BOOLEAN NOT NULL DEFAULT 0,
  Delivery_3 BOOLEAN NOT NULL DEFAULT 0,
  Delivery_4 BOOLEAN NOT NULL DEFAULT 0,
  Delivery_5 BOOLEAN NOT NULL DEFAULT 0,
  Delivery_6 BOOLEAN NOT NULL DEFAULT 0,
  Delivery_7 BOOLEAN NOT NULL DEFAULT 0,
  PRIMARY KEY (PurchaserCD, Schedulelevel, RegionCD, Catalogue, PriceList, GroupCD, DepCD, DeliveryDestinationCD, TimesID, OrderWeekday)
);
CREATE TABLE DepositOrderBook_Schedule LIKE OrderBook_Schedule;
CREATE TABLE wrkOrderBook_Schedule LIKE OrderBook_Schedule;
-- The list's weekday column: the earliest delivery weekday for that order weekday.
ALTER TABLE wrkOrderBook_Schedule ADD NohinDay VARCHAR(2) NOT NULL DEFAULT '';

-- Send times of each round.
CREATE TABLE OrderBook_GetLetter (
  PurchaserCD INT NOT NULL,
  TimesID INT NOT NULL,
  GetLetterTime VARCHAR(5) NOT NULL,
  PRIMARY KEY (PurchaserCD, TimesID)
);
CREATE TABLE DepositOrderBook_GetLetter LIKE OrderBook_GetLetter;
CREATE TABLE wrkOrderBook_GetLetter LIKE OrderBook_GetLetter;

-- The purchaser being edited.
CREATE TABLE wrkOrderBook_Input (
  PurchaserCD INT PRIMARY KEY,
  PurchaserName VARCHAR(40) NOT NULL,
  EOSClassification INT NOT NULL,
  AppointmentCorrespond INT NOT NULL,
  TimesCorrespond INT NOT NULL,
  NumberOfTimes INT NOT NULL
);

-- Reservation periods: the reserved schedule is used from StartDate (変更日) to EndDate (戻し日).
CREATE TABLE DepositOrderBook_Date (
  PurchaserCD INT PRIMARY KEY,
  StartDate DATE NOT NULL,
  EndDate DATE NULL
);
