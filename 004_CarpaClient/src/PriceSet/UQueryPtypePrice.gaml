<Form>
  <TextEdit Name="usercode" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
</Form>
