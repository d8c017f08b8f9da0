<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="UpDownWarnGrid" />
  <Button Name="__button2" Text="SaveToOrder" />
</Form>
