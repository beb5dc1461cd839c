SELECT mstOrderBook_Level.[LevelID], mstOrderBook_Level.[Name]
FROM dbo.mstOrderBook_Level
WHERE 1 = 1
