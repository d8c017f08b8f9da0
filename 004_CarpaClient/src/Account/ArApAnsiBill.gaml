<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="cfullname" DataField="cfullname" />
  <Label Name="artotal" DataField="artotal" />
  <Label Name="nartotal" DataField="nartotal" />
  <Label Name="aptotal" DataField="aptotal" />
  <Label Name="naptotal" DataField="naptotal" />
  <Label Name="pretotal" DataField="pretotal" />
  <Label Name="npretotal" DataField="npretotal" />
  <cc:RFGrid Name="grid" />
  <Button Name="__button1" Text="查询" />
  <Button Name="DetailShow" Text="明细查询" />
  <Button Name="btnHiddenZero" Text="隐藏0往来" />
  <Button Name="btnShowZero" Text="显示0往来" />
  <Button Name="__button2" Text="查看单据" />
</Form>
