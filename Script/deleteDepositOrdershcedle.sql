DELETE FROM dbo.DepositOrderBook_Date WHERE PurchaserCD = @supplier;
DELETE FROM dbo.DepositOrderBook_Schedule WHERE PurchaserCD = @supplier;
DELETE FROM dbo.DepositOrderBook_GetLetter WHERE PurchaserCD = @supplier;
