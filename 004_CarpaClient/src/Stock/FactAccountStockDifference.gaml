<Form>
  <HiddenField Name="strStockList" />
  <HiddenField Name="showPtypeInfo" />
  <HiddenField Name="endpoint" />
  <HiddenField Name="enddate" DataField="enddate" />
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="serialdate" />
  <HiddenField Name="sCostPrice" />
  <HiddenField Name="pricetypeHd" />
  <HiddenField Name="DisplayZero" />
  <TextLabel Name="strhint" />
  <TextLabel Name="selectstype" />
  <XWGrid Name="grid" />
  <Button Name="Selbtn" Text="DoSelect" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
