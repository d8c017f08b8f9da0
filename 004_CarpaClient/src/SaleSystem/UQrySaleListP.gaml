<Form>
  <XWGrid Name="grid" />
  <Button Name="btnMonth" Text="doShowMonth" />
  <Button Name="btnDetail" Text="doShowDetail" />
</Form>
