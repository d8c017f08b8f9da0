<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="filter" DataField="filter" />
  <TextEdit Name="search" />
  <Button Name="__button1" Text="doQuery" />
  <cc:LanvatoTreeGrid Name="grid" />
  <Button Name="__button2" Text="doBtnSelectClick" />
  <Button Name="btnExpandCurrent" Text="doOpenCur" />
  <Button Name="btnExpandAll" Text="doOpenAll" />
</Form>
