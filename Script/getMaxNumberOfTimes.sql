SELECT MAX(dbo.wrkOrderBook_Input.NumberOfTimes) AS NumberOfTimes
FROM dbo.wrkOrderBook_Input
