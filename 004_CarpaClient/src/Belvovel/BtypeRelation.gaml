<Form>
  <XWGrid Name="grid" />
  <Button Name="btnSearch" Text="DoSearch" />
  <Button Name="LoadBtype" Text="doLoadBtype" />
  <Button Name="RelationBtype" Text="doRelationBtype" />
</Form>
