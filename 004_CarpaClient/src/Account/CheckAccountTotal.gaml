<Form>
  <Label Name="cfullname" DataField="cfullname" />
  <Label Name="bfullname" DataField="bfullname" />
  <Label Name="PreTotal" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <Button Name="__button1" Text="显示数据" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="ShowBill" />
  <Button Name="__button3" Text="进入明细界面" />
</Form>
