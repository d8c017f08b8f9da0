<Form>
  <XWGrid Name="grid" />
  <Button Name="btnSearch" Text="DoSearch" />
  <Button Name="doLoadAndCreateP" Text="Downloads the goods and adds the ones not yet matched as local products" />
  <Button Name="LoadBtypeP" Text="Downloads the goods of the platform unit chosen in the condition dialog" />
  <Button Name="RelationBtype" Text="doRelationPtype" />
  <Button Name="AutoRelationPtype" Text="doAutoRelationPtype" />
</Form>
