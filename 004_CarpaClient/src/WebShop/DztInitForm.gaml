<Form>
  <Button Name="__button1" Text="UpStockClick" />
  <Button Name="__button2" Text="UpEtypeClick" />
  <Button Name="__button3" Text="UpPtypeClick" />
  <Button Name="__button4" Text="DownBtypeClick" />
  <Button Name="__button5" Text="GzSettingClick" />
  <Button Name="__button6" Text="QtSettingClick" />
</Form>
