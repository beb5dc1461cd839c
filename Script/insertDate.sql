INSERT INTO dbo.DepositOrderBook_Date (PurchaserCD, StartDate, EndDate)
VALUES (@supplier, '@strStartDate', '@strEndDate')
