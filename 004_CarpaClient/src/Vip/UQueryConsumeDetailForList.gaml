<Form>
  <XWSelectorEdit Name="sOtype" />
  <XWSelectorEdit Name="vipcardno" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="operate" />
  <XWSelectorEdit Name="syBranch" />
  <XWSelectorEdit Name="xOtype" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
</Form>
