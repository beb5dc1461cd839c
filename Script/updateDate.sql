UPDATE dbo.DepositOrderBook_Date SET StartDate = '@strStartDate', EndDate = '@strEndDate'
WHERE PurchaserCD = @supplier
