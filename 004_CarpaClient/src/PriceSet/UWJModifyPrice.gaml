<Form>
  <XWSelectorEdit Name="Employee" />
  <TextEdit Name="comment" />
  <XWSelectorEdit Name="sPtype" />
  <PageControl Name="pControl" />
  <TabPage Name="ptypePrice" />
  <XWGrid Name="priceGrid" />
  <XWGrid Name="discountGrid">
    <NumberColumn Name="__卍discountGrid卍numberColumn1" />
  </XWGrid>
  <TabPage Name="ptypeBuyPrice" />
  <XWGrid Name="priceBuyGrid" />
  <XWGrid Name="discountBuyGrid">
    <NumberColumn Name="__卍discountBuyGrid卍numberColumn1" />
  </XWGrid>
  <TabPage Name="ptypeEmporiumPrice" />
  <XWGrid Name="discountEmporiumGrid">
    <NumberColumn Name="__卍discountEmporiumGrid卍numberColumn1" />
  </XWGrid>
  <Button Name="btnSaveAgain" />
  <Button Name="btnSave" />
</Form>
