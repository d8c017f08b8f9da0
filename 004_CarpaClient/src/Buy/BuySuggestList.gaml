<Form>
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="rBtype" />
  <XWSelectorEdit Name="mPtype" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <CheckBoxList Name="saleType" />
  <Button Name="__button1" Text="测试数据" />
  <Button Name="__button2" Text="doSearch" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <Button Name="btnSaveGongshi" Text="提交做公式" />
  <Button Name="btnSaveOrder" Text="保存品种明细数据" />
</Form>
