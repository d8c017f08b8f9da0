<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="StockGrid" />
  <Button Name="__button2" Text="WarnSetup" />
</Form>
