<Form>
  <HPanel Name="frozepanel" />
  <XWGrid Name="grid" />
  <XWSelectorEdit Name="stypeFullName" />
  <DateEdit Name="curfrozedate" />
  <Button Name="DoFroze" Text="doFrozes" />
</Form>
