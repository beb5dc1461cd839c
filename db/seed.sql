-- Seed data: the masters, purchaser 1001's current schedule and purchaser 1002's reservation.
-- Loading it again puts the database back to this state.
USE dbo;
DELETE FROM MST_VENDOR;
DELETE FROM mstOrderBook_Level;
DELETE FROM VEOS_LEVELS_AREA;
DELETE FROM VEOS_LEVELS_CAT;
DELETE FROM VEOS_LEVELS_PROD;
DELETE FROM MST_STORE;
DELETE FROM OrderBook_Schedule;
DELETE FROM OrderBook_GetLetter;
DELETE FROM DepositOrderBook_Schedule;
DELETE FROM DepositOrderBook_GetLetter;
DELETE FROM DepositOrderBook_Date;
DELETE FROM wrkOrderBook_Schedule;
DELETE FROM wrkOrderBook_GetLetter;
DELETE FROM wrkOrderBook_Input;

-- 1001 takes several deliveries a day (便対応), 1002 takes reservations (予約対応), 1003 orders by FAX.
INSERT INTO MST_VENDOR VALUES
  (1001, '北海食品', 'ホッカイショクヒン', 1, 1, 0),
  (1002, '東京物産', 'トウキョウブッサン', 2, 0, 1),
  (1003, '大阪青果', 'オオサカセイカ', 0, 0, 0);
INSERT INTO mstOrderBook_Level VALUES
  (0, '基本'), (1, '地域'), (2, '価格表'), (3, '地域－価格表'), (4, '部門'), (5, '地域－部門'),
  (6, '価格表－部門'), (7, '地域－価格表－部門'), (8, '納品先'), (9, '納品先－部門');
INSERT INTO VEOS_LEVELS_AREA VALUES (1, '北海道'), (2, '関東'), (3, '関西');
INSERT INTO VEOS_LEVELS_CAT VALUES (101, '標準売価', 11), (102, '特売売価', 12);
INSERT INTO VEOS_LEVELS_PROD VALUES (1, '食品', 1, '青果'), (1, '食品', 2, '精肉'), (2, '日用品', 10, '洗剤');
INSERT INTO MST_STORE VALUES (10, '札幌店'), (20, '新宿店'), (30, '梅田店');

-- 1001's current schedule: 基本 and 北海道, two rounds; orders on 月 are delivered on 水 (round 1)
-- and 木 (round 2), in 北海道 on 金.
INSERT INTO OrderBook_Schedule (PurchaserCD, Schedulelevel, RegionCD, TypeName, NohinText, TimesID, OrderWeekday)
SELECT 1001, l.lvl, l.region, l.type_name, l.nohin, t.seq, w.seq
FROM (SELECT 0 AS lvl, -1 AS region, '基本' AS type_name, '全店' AS nohin
      UNION ALL SELECT 1, 1, '地域', '北海道') l
CROSS JOIN seq_1_to_2 t CROSS JOIN seq_1_to_7 w;
UPDATE OrderBook_Schedule SET Delivery_4 = 1 WHERE Schedulelevel = 0 AND TimesID = 1 AND OrderWeekday = 2;
UPDATE OrderBook_Schedule SET Delivery_5 = 1 WHERE Schedulelevel = 0 AND TimesID = 2 AND OrderWeekday = 2;
UPDATE OrderBook_Schedule SET Delivery_6 = 1 WHERE Schedulelevel = 1 AND TimesID = 1 AND OrderWeekday = 2;
INSERT INTO OrderBook_GetLetter VALUES (1001, 1, '09:00'), (1001, 2, '15:00');

-- 1002's reservation from 30 days on: 基本, one round, orders on 火 delivered on 木.
INSERT INTO DepositOrderBook_Date VALUES (1002, CURDATE() + INTERVAL 30 DAY, NULL);
INSERT INTO DepositOrderBook_Schedule (PurchaserCD, Schedulelevel, TypeName, NohinText, TimesID, OrderWeekday, Delivery_5)
SELECT 1002, 0, '基本', '全店', 1, w.seq, w.seq = 3 FROM seq_1_to_7 w;
INSERT INTO DepositOrderBook_GetLetter VALUES (1002, 1, '10:00');
