<Form>
  <HiddenField Name="branchid" />
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
</Form>
