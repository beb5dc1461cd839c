SELECT s.Schedulelevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD, s.TimesID,
  s.OrderWeekday, s.Delivery_1, s.Delivery_2, s.Delivery_3, s.Delivery_4, s.Delivery_5, s.Delivery_6, s.Delivery_7,
  g.GetLetterTime
FROM dbo.wrkOrderBook_Schedule s LEFT JOIN dbo.wrkOrderBook_GetLetter g ON g.TimesID = s.TimesID
ORDER BY s.Schedulelevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD, s.TimesID,
  s.OrderWeekday
