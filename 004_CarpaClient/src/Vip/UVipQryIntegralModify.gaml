<Form>
  <HiddenField Name="branchid" />
  <XWSelectorEdit Name="vipcardno" />
  <XWSelectorEdit Name="Employee" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
</Form>
