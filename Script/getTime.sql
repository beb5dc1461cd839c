SELECT DATE_FORMAT(d.StartDate, '%Y/%m/%d') AS [変更日], IFNULL(DATE_FORMAT(d.EndDate, '%Y/%m/%d'), '') AS [戻し日]
FROM dbo.DepositOrderBook_Date d
WHERE d.PurchaserCD = @supplier
