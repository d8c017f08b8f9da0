<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sPtype" />
  <CheckBox Name="ifUseDate" Text="ifUseDateChange" />
  <DateEdit Name="stopDate" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="StopedGoodsGrid" />
  <Button Name="__button2" Text="StopGoods" />
  <Button Name="__button3" Text="UseGoods" />
  <Button Name="__button4" Text="SelectAll" />
  <Button Name="__button5" Text="CancelSelectAll" />
</Form>
