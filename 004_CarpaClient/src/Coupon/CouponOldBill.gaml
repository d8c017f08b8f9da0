<Form>
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="Stype" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="DealBTypeID" />
  <XWSelectorEdit Name="BTypeID" />
  <XWSelectorEdit Name="ETypeId" />
  <XWSelectorEdit Name="Marker" />
  <XWSelectorEdit Name="Coupon" />
  <XWSelectorEdit Name="OutKTypeId" />
  <Button Name="btnSearch" Text="doSearch" />
  <XWGrid Name="indexGrid">
    <MultiSelectColumn Name="__卍indexGrid卍multiSelectColumn1" />
  </XWGrid>
  <XWGrid Name="detailsGrid" />
  <Button Name="btnConfirm" Text="找券 确定" />
</Form>
