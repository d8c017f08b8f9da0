<Form>
  <XWSelectorEdit Name="sOtype" />
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <XWSelectorEdit Name="syBranch" />
  <XWSelectorEdit Name="Employee" />
  <DropDownEdit Name="Filter" />
  <Button Name="__button1" Text="统计查询" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="列表列中" />
</Form>
